// Stand-in for the Unity engine: objects, components and their hierarchy, as far as src/ and
// example/ use them. Not Unity's code; written from its callers.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// A copy of the object with its children, its components and their field values,
		// named "<name>(Clone)", in the loaded scene.
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)((GameObject)(Object)original).Copy(null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			((GameObject)(Object)copy).transform.position = position;
			return copy;
		}

		// The object and its children leave the scene at once; the scripts only use a delay of 0.
		public static void Destroy(Object obj, float t)
		{
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent?.children.Remove(gameObject.transform);
			gameObject.Leave();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool inScene;
		internal List<Component> components = new List<Component>();

		// A new object is in the loaded scene, as in Unity.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
			inScene = true;
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Only active objects of the loaded scene, by exact name.
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		// Calls the named method, private or not, on each script of the object, as the engine does.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value);
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			copy.components = components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = null;
			copy.transform.children = new List<Transform>();
			if (parent != null)
			{
				copy.transform.SetParent(parent, false);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Leave()
		{
			inScene = false;
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children)
			{
				child.gameObject.Leave();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour behaviour)
			{
				behaviour.started = false;
			}
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Start, Update and OnTriggerEnter2D are private methods that the engine calls by name.
		internal void Call(string method, params object[] args)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}

		// A direct child by name, active or not.
		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	// Every object of the stand-in carries a RectTransform, so UI and scene objects are alike.
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
