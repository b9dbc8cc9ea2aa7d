// The start: does the Unity engine's part for the scripts in src/. It builds the scenes, loads
// "title" as Unity loads the first scene, and reads typed commands from standard input:
//   press NAME [k]   press the active button NAME (the k-th of that name, from 0)
//   wait SECONDS     let that many seconds of frames pass
//   fall             let the current monster fall onto the hand
//   show             print the active Texts, TextMeshes and Sliders, the open panels and the buttons
//   quit
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	const float frame = 0.02f;
	static readonly string[] panels = { "StageSelect", "StageBoxies", "ChallangeStage", "StageInfo", "ItemSelectCanvas", "ItemInfo",
		"StartCanvas", "Death", "stageClear", "gameOver", "challange", "newFlag", "newFlag2", "retire" };

	public static void Main()
	{
		Scenes.Register();
		Engine.Load("title");
		Do("show");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Do(line);
		}
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
		case "press" when words.Length > 1:
			Button button = Engine.objects.Where(o => o.name == words[1] && o.activeInHierarchy)
				.Select(o => o.GetComponent<Button>()).Where(b => b != null)
				.ElementAtOrDefault(int.TryParse(words.ElementAtOrDefault(2), out int k) ? k : 0);
			if (button == null)
			{
				Console.WriteLine("no active button " + words[1]);
				return;
			}
			Engine.Press(() => button.onClick(button.gameObject));
			break;
		case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			for (float t = seconds; t > frame / 2; t -= frame)
			{
				Engine.Frame(frame);
			}
			break;
		case "fall":
			GameObject mob = GameObject.FindGameObjectsWithTag("monster").FirstOrDefault();
			GameObject hand = GameObject.Find("hand");
			if (mob == null || hand == null)
			{
				Console.WriteLine("no monster to fall");
				return;
			}
			Engine.Press(() => hand.SendMessage("OnTriggerEnter2D", mob.GetComponent<Collider2D>()));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: press NAME [k] | wait SECONDS | fall | show | quit");
			break;
		}
	}

	// Damage and EXP pop-ups (clones holding a Text or TextMesh) are left out.
	static void Show()
	{
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && !o.name.EndsWith("(Clone)")))
		{
			string value = o.GetComponent<Text>() != null ? o.GetComponent<Text>().text ?? ""
				: o.GetComponent<TextMesh>()?.text ?? o.GetComponent<Slider>()?.value.ToString("N2");
			if (value != null)
			{
				GameObject parent = o.transform.parent?.gameObject;
				string place = parent == null ? "" : parent.name.EndsWith("(Clone)")
					? parent.name + " " + Engine.objects.Where(p => p.name == parent.name && p.activeInHierarchy).ToList().IndexOf(parent) + "/" : parent.name + "/";
				Console.WriteLine(place + o.name + ": " + value.Replace("\n", " "));
			}
		}
		Console.WriteLine("open: " + string.Join(" ", panels.Where(p => GameObject.Find(p) != null)));
		Console.WriteLine("buttons: " + string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Button>() != null).Select(o => o.name).Distinct()));
	}
}
