using System;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	static string Shared(string button)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Do("press " + button);
		Console.SetOut(console);
		return WebUtility.UrlDecode(output.ToString());
	}

	[Fact]
	public void RunStartsWithTheTitlesStatsAndTheStagesFirstMonster()
	{
		StartRun(2);
		Assert.Equal("モンスター 0/10", Text("mobNokori"));
		Assert.Equal("HP 150/150", Text("HP"));
		Assert.Equal(("Lv 1", "こうげき 20", "ぼうぎょ 10"), (Text("Lv"), Text("ATK"), Text("DEF")));
		Assert.Equal("60.00", Text("time"));
		Assert.Equal("モンスター0 Lv2", Text("mobName"));
		Assert.True(Open("StartCanvas"));
	}

	[Fact]
	public void AttackHitsTakesTheCounterAndKillsForRewards()
	{
		gamecontroller gc = StartRun(4);
		float mobHp = gc.monster_hp;
		int damage = gc.player_atk * gc.player_damage / 100 - gc.monster_def, counter = gc.monster_atk - gc.player_def;
		Do("press AtkBT");
		Assert.Equal(mobHp - damage, gc.monster_hp);
		Assert.Equal(150 - counter, gc.player_hp);
		Assert.False(Open("StartCanvas"));

		int gold = gc.monster_gold;
		AttackUntil(() => gc.MobNum > 0);
		Assert.Equal(gold, gc.get_gold);
		Assert.Equal(gold.ToString(), Text("getGold"));
		Assert.Equal("モンスター 1/6", Text("mobNokori"));
		Assert.Equal("モンスター9 Lv2", Text("mobName"));
		Assert.Equal("EXP " + gc.player_exp + "/" + gc.player_next_exp, Text("Exp"));
		Assert.Single(GameObject.FindGameObjectsWithTag("monster"));
	}

	[Fact]
	public void DamageBothWaysIsAtLeastOne()
	{
		gamecontroller gc = StartRun(4);
		gc.monster_def = 1000;
		gc.monster_atk = 0;
		float mobHp = gc.monster_hp;
		Do("press AtkBT");
		Assert.Equal(mobHp - 1, gc.monster_hp);
		Assert.Equal(149, gc.player_hp);
	}

	[Fact]
	public void TrainCostsHpAndLevelsUpAtTheThreshold()
	{
		gamecontroller gc = StartRun(1);
		Do("press ShugyouBT");
		Assert.Equal(150 - 15, gc.player_hp);
		Assert.Equal((1, 2), (gc.player_lv, gc.player_exp));
		Assert.Equal("EXP 2/6", Text("Exp"));
		for (int i = 0; i < 6; i++)
		{
			Do("press ShugyouBT", "press InoruBT", "press InoruBT");
			Assert.Equal(gc.player_lv * 5 + gc.player_lv * gc.player_lv, gc.player_next_exp);
			Assert.InRange(gc.player_exp, 0, gc.player_next_exp - 1);
		}
		Assert.True(gc.player_lv > 2);
		Assert.Equal("EXP " + gc.player_exp + "/" + gc.player_next_exp, Text("Exp"));
	}

	[Fact]
	public void PrayHealsButNeverPastMaxHp()
	{
		gamecontroller gc = StartRun(1);
		Do("press ShugyouBT");
		float hp = gc.player_hp;
		Do("press InoruBT");
		Assert.True(gc.player_hp > hp);
		for (int i = 0; i < 30; i++)
		{
			Do("press InoruBT");
		}
		Assert.Equal(gc.player_mhp, gc.player_hp);
		Assert.Equal("HP 150/150", Text("HP"));
	}

	[Fact]
	public void TimerRunsFromTheFirstPressAndAGameOverKeepsEightyPercent()
	{
		gamecontroller gc = StartRun(2);
		Do("wait 5");
		Assert.Equal("のこり時間 60.00", Text("time"));
		Do("press AtkBT", "press AtkBT", "press AtkBT", "wait 59.9");
		Assert.False(Open("gameOver"));
		int gold = gc.get_gold;
		Do("wait 0.2");
		Assert.True(Open("gameOver"));
		Assert.Equal("獲得Gold " + gold + "×80%", Text("Gold"));
		Assert.Equal(Mathf.RoundToInt(gold * 0.8f), PlayerPrefs.GetInt("playerGold"));
		Assert.Equal("合計Gold " + PlayerPrefs.GetInt("playerGold"), Text("TotalGold"));
		Assert.False(Open("retire"));

		StartRun(3);
		Do("press AtkBT", "wait 61");
		Assert.True(Open("gameOver"));
		Assert.False(Open("Death"));
	}

	[Fact]
	public void ChallengeEndsAtTimeOutWithCountItemsAndGold()
	{
		ClearedStages(12);
		gamecontroller gc = StartRun(13);
		AttackUntil(() => gc.MobNum >= 5);
		gc.getItemList.Add(4);
		Do("wait 61");
		Assert.True(Open("challange") && Open("newFlag2"));
		Assert.Equal("モンスターの数:" + gc.MobNum + "/121", Text("clearTime"));
		Assert.Equal((gc.MobNum, 1, gc.get_gold), (PlayerPrefs.GetInt("playerCallangeStage"), PlayerPrefs.GetInt("playerItemBox4"), PlayerPrefs.GetInt("playerGold")));
		Assert.Contains("・ふつうのくんしょう", Text("getItemText"));
		Assert.Contains("チャレンジコースで" + gc.MobNum + "体まで倒した", Shared("ShareBT"));

		int record = gc.MobNum;
		Do("press RetryBT", "press AtkBT", "wait 61");
		Assert.False(Open("newFlag2"));
		Assert.Equal(record, PlayerPrefs.GetInt("playerCallangeStage"));
	}

	[Fact]
	public void DeathBlocksTheButtonsUntilRecovered()
	{
		gamecontroller gc = StartRun(3);
		Assert.Equal(1, gc.player_hp);
		Do("press AtkBT");
		Assert.True(Open("Death"));
		float mobHp = gc.monster_hp;
		Do("press AtkBT", "press ShugyouBT");
		Assert.Equal(mobHp, gc.monster_hp);
		for (int i = 0; i < 200 && Open("Death"); i++)
		{
			Do("press ReturnBT");
		}
		Assert.False(Open("Death"));
		Assert.Equal(gc.player_mhp, gc.player_hp);
	}

	[Fact]
	public void StageClearShowsAndSavesTimeRecordItemsAndGold()
	{
		gamecontroller gc = StartRun(1);
		gc.getItemList.Add(3);
		Do("press AtkBT", "wait 2");
		AttackUntil(() => Open("stageClear"));
		Assert.True(Open("newFlag"));
		Assert.Equal("クリアタイム:" + gc.clearTime.ToString("N2"), Text("clearTime"));
		Assert.InRange(gc.clearTime, 1.9f, 2.1f);
		Assert.Equal(gc.clearTime, PlayerPrefs.GetFloat("stageScore1"));
		Assert.Contains("・秀才のくんしょう\n", Text("getItemText"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerItemBox3"));
		Assert.Equal("獲得Gold " + gc.get_gold, Text("Gold"));
		Assert.Equal(gc.get_gold, PlayerPrefs.GetInt("playerGold"));
	}

	[Fact]
	public void SlowerClearAfterRetryIsNoRecord()
	{
		StartRun(1);
		Do("press AtkBT", "wait 2");
		AttackUntil(() => Open("stageClear"));
		float record = PlayerPrefs.GetFloat("stageScore1");
		Do("press RetryBT", "press AtkBT", "wait 5");
		AttackUntil(() => Open("stageClear"));
		Assert.False(Open("newFlag"));
		Assert.Equal(record, PlayerPrefs.GetFloat("stageScore1"));
	}

	[Fact]
	public void KnockOutGivesTheOutRewardsAndTheNextMonster()
	{
		gamecontroller gc = StartRun(1);
		Do("press AtkBT");
		int gold = gc.get_gold + gc.monster_outgold;
		Do("fall");
		Assert.Equal(2, gc.MobNum);
		Assert.Equal(gold, gc.get_gold);
		Assert.Equal(gold.ToString(), Text("getGold"));
		Assert.Equal("モンスター 2/10", Text("mobNokori"));
		Assert.Single(GameObject.FindGameObjectsWithTag("monster"));
	}

	[Fact]
	public void RetireEndsTheRunAsATimeOut()
	{
		StartRun(2);
		Do("press AtkBT", "press retire", "wait 0.1");
		Assert.True(Open("gameOver"));
		Assert.False(Open("retire"));
	}

	[Fact]
	public void RetryStartsAgainAndTheTitleOpensAtStageSelect()
	{
		gamecontroller gc = StartRun(2);
		Do("press AtkBT", "press retire", "wait 0.1", "press RetryBT");
		Assert.NotSame(gc, Game);
		Assert.Equal("モンスター 0/10", Text("mobNokori"));
		Do("press retire", "press AtkBT", "wait 0.1", "press ReturnTitleBT");
		Assert.True(Open("StageSelect"));
	}

	[Fact]
	public void ShareOpensTheEscapedResultText()
	{
		StartRun(1);
		AttackUntil(() => Open("stageClear"));
		string url = Shared("ShareBT");
		Assert.StartsWith("OpenURL http://twitter.com/intent/tweet?text=Stage1を", url);
		Assert.Contains(" #一分少女", url);
	}
}
