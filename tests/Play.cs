using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and the title's static state of a fresh start, and plays
// through the scenes that example/ builds, by its typed commands.
public abstract class Play : IDisposable
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		TitleController.game_return_sw = 0;
		TitleController.stageSelect = 0;
		TitleController.selectItem = 0;
		TitleController.selectEqItem = 0;
		TitleController.challangeScore = 0;
		Engine.errors.Clear();
		Scenes.Register();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Do(line);
		}
	}

	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	protected static string Child(string parent, string name) => GameObject.Find(parent).transform.FindChild(name).GetComponent<Text>().text;

	protected static bool Open(string name) => GameObject.Find(name) != null;

	protected static TitleController Title => GameObject.Find("TitleController").GetComponent<TitleController>();

	protected static gamecontroller Game => GameObject.Find("GameController").GetComponent<gamecontroller>();

	// From the title to the first press of a run of the stage.
	protected static gamecontroller StartRun(int stage)
	{
		Engine.Load("title");
		Do("press StartBtn", "press stageBox" + stage, "press EquipBT", "press GameStartBT");
		return Game;
	}

	// Attacks until done, recovering whenever the player is down.
	protected static void AttackUntil(Func<bool> done)
	{
		for (int i = 0; i < 2000 && !done(); i++)
		{
			Do(Open("Death") ? "press ReturnBT" : "press AtkBT");
		}
		Assert.True(done());
	}

	protected static void ClearedStages(int count)
	{
		for (int i = 1; i <= count; i++)
		{
			PlayerPrefs.SetFloat("stageScore" + i, 30f + i);
		}
	}
}
