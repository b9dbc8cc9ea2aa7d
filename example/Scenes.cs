// The three scenes, built in code as the Unity editor would hold them: every object that src/ finds
// by name, the fields it reads, and the buttons wired to their handlers. Art is left out.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["title"] = Title;
		Engine.scenes["game"] = Game;
		Engine.scenes["gacha"] = GachaScene;
	}

	static void Title()
	{
		GameObject canvas = Obj("Canvas", null);
		TitleController tc = Obj("TitleController", canvas).AddComponent<TitleController>();
		tc.ItemDatas = Obj("ItemDatas", canvas);
		tc.ItemDatas.AddComponent<itemdata>();
		GameObject itemButton = Btn("ITEMSELECT", null, o => o.GetComponent<itemselect>().ClickItemSelectBtn());
		itemButton.AddComponent<itemselect>();
		Labels(itemButton, "name", "INFO", "change");
		tc.ITEMSELECT = Engine.Prefab(itemButton);
		tc.item = new GameObject[TitleController.gameItemNum];
		tc.itemIcon = Enumerable.Range(0, TitleController.gameIconNum + 1).Select(i => Engine.Prefab(Icon("icon" + i, null))).ToArray();
		tc.StartBtn = Btn("StartBtn", canvas, _ => tc.clickStartBTN());
		Btn("GachaBT", canvas, _ => tc.goGacha());
		Btn("DataResetBT", canvas, _ => tc.clickDataResetBT());
		Labels(canvas, "DRText");

		tc.StageSelect = Obj("StageSelect", canvas, false);
		Labels(tc.StageSelect, "money");
		tc.StageBoxies = Obj("StageBoxies", tc.StageSelect);
		tc.ChallangeStage = Obj("ChallangeStage", tc.StageSelect);
		for (int i = 1; i <= 13; i++)
		{
			StageBox(i, i <= 8 ? tc.StageSelect : i <= 12 ? tc.StageBoxies : tc.ChallangeStage);
		}
		tc.StageInfo = Obj("StageInfo", tc.StageSelect);
		Labels(tc.StageInfo, "StageNum", "StageText", "StageName", "MonsterNum", "clearTime");
		Btn("EquipBT", tc.StageInfo, _ => tc.openItemSelectCanvas());

		GameObject equip = tc.ItemSelect = Obj("ItemSelectCanvas", canvas, false);
		Labels(equip, "HP", "ATK", "DEF");
		for (int i = 0; i < 3; i++)
		{
			GameObject box = Btn("ITEMBOX" + i, equip, o => o.GetComponent<eqselect>().ClickEqSelectBtn());
			box.AddComponent<eqselect>().slotNum = i;
			Labels(box, "name", "INFO");
		}
		tc.ItemLists = Obj("ItemLists", equip);
		tc.NumberText = Labels(equip, "NumberText");
		Btn("NextPageBT", equip, _ => tc.clickNextPageBT());
		Btn("PrevPageBT", equip, _ => tc.clickPrevPageBT());
		Btn("GameStartBT", equip, _ => tc.gameStart());
		Btn("ItemSelectClose", equip, _ => equip.SetActive(false));
		GameObject info = tc.ItemInfo = Obj("ItemInfo", equip, false);
		Labels(info, "ItemName", "Rare", "Etc", "Status");
		for (int i = 0; i <= TitleController.gameIconNum; i++)
		{
			Icon("ItemIcon" + i, info);
		}
		Btn("ItemChangeBT", info, _ => tc.clickItemChangeBT());
		Btn("ItemInfoClose", info, _ => info.SetActive(false));
	}

	static void StageBox(int num, GameObject parent)
	{
		GameObject box = Btn("stageBox" + num, parent, o => o.GetComponent<stageBox>().ClickBtn());
		stageBox sb = box.AddComponent<stageBox>();
		sb.stageNum = num;
		sb.stageName = num == 13 ? "チャレンジコース" : "ステージ" + num;
		sb.stageText = "ステージ" + num + "のせつめい";
		sb.MobNum = new stagedata().getStageData(num).GetLength(0);
		Labels(box, "Time");
	}

	static void Game()
	{
		Obj("Main Camera", null).AddComponent<Camera>();
		GameObject canvas = Obj("Canvas", null);
		GameObject controller = Obj("GameController", null);
		gamecontroller gc = controller.AddComponent<gamecontroller>();
		gc.sdScript = controller.AddComponent<stagedata>();
		gc.Itemdata = controller.AddComponent<itemdata>();
		gc.monster = Enumerable.Range(0, 45).Select(Monster).ToArray();
		gc.player = Obj("Player", null);
		gc.player.AddComponent<Player>();
		GameObject hand = Obj("hand", gc.player);
		hand.AddComponent<destroyMonster>().gcScript = gc;
		hand.AddComponent<Collider2D>();
		Labels(canvas, "mobNokori", "getGold", "HP", "Lv", "ATK", "DEF", "Exp", "mobName", "mobExp", "ItemNum");
		gc.timeText = Labels(canvas, "time").GetComponent<Text>();
		gc.Hpbar = Obj("Hpbar", canvas);
		gc.Hpbar.AddComponent<Slider>();
		Obj("mobHpbar", canvas).AddComponent<Slider>();
		Labels(Obj("StartCanvas", canvas), "StartText").GetComponent<Text>().text = "ボタンを押すとスタート";
		Btn("AtkBT", canvas, _ => gc.atkClick());
		Btn("ShugyouBT", canvas, _ => gc.shugyouClick());
		Btn("InoruBT", canvas, _ => gc.inoruClick());
		Btn("retire", canvas, _ => gc.retireBT());
		gc.Death = Obj("Death", canvas, false);
		Btn("ReturnBT", gc.Death, _ => gc.ReturnClick());
		gc.stageClear = Result("stageClear", canvas, gc, _ => gc.clear_twitter_bt());
		gc.newFlag = Obj("newFlag", gc.stageClear);
		gc.gameOver = Result("gameOver", canvas, gc, null);
		gc.challange = Result("challange", canvas, gc, _ => gc.challange_twitter_bt());
		gc.newFlag2 = Obj("newFlag2", gc.challange);
		GameObject damage = new GameObject("setDamage");
		damage.AddComponent<TextMesh>();
		gc.setDamage = Engine.Prefab(damage);
		gc.canvasNum = Engine.Prefab(Labels(null, "canvasNum"));
		gc.setCanvas = canvas;
	}

	// A result panel: Texts for the clear time, the items and the gold, with retry, back to title
	// and share.
	static GameObject Result(string name, GameObject canvas, gamecontroller gc, Action<GameObject> share)
	{
		GameObject panel = Obj(name, canvas, false);
		Labels(panel, "Gold", "TotalGold");
		if (share != null)
		{
			Labels(panel, "clearTime", "getItemText");
			Btn("ShareBT", panel, share);
		}
		Btn("RetryBT", panel, _ => gc.RetryClick());
		Btn("ReturnTitleBT", panel, _ => gc.ReturnTitleClick());
		return panel;
	}

	// A monster prefab with placeholder stats that grow with its number.
	static GameObject Monster(int num)
	{
		GameObject mob = new GameObject("monster" + num) { tag = "monster" };
		monster m = mob.AddComponent<monster>();
		m.Mob_name = "モンスター" + num;
		m.Hp = m.Mhp = 10 + 5 * num;
		m.Lv = 1;
		m.Atk = 12 + num;
		m.Def = num / 2;
		m.Gold = 5 + num;
		m.Exp = 3 + num;
		m.OutExp = 2 + num;
		m.OutGold = 3 + num;
		m.DropItem = 1 + num % 17;
		mob.AddComponent<Collider2D>();
		return Engine.Prefab(mob);
	}

	static void GachaScene()
	{
		GameObject canvas = Obj("Canvas", null);
		Labels(canvas, "money");
		Gacha gacha = canvas.AddComponent<Gacha>();
		Btn("ReturnTitleBT", canvas, _ => gacha.ReturnTitleClick());
		Btn("GachaBT", canvas, _ => gacha.ReturnGachaClick());
	}

	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent?.transform, false);
		gameObject.SetActive(active);
		return gameObject;
	}

	// Objects with a Text each under the parent; returns the last.
	static GameObject Labels(GameObject parent, params string[] names)
	{
		GameObject label = null;
		foreach (string name in names)
		{
			label = Obj(name, parent);
			label.AddComponent<Text>();
		}
		return label;
	}

	static GameObject Icon(string name, GameObject parent)
	{
		GameObject icon = Obj(name, parent);
		icon.AddComponent<Image>();
		return icon;
	}

	static GameObject Btn(string name, GameObject parent, Action<GameObject> onClick)
	{
		GameObject button = Obj(name, parent);
		button.AddComponent<Button>().onClick = onClick;
		return button;
	}
}
