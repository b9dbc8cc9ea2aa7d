// Stand-in for the Unity engine: the components that src/ and example/ read and set, as plain
// values. Nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}

	public class Collider2D : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	// A press hands the pressed button's object to its listener, so a prefab's button reaches its
	// own copy.
	public class Button : Behaviour
	{
		public Action<GameObject> onClick;
	}
}
