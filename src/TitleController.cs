/*
 * Runs the title screen. Start loads equipped items, stage scores, owned item counts, the
 * challenge score and gold from PlayerPrefs, saving 0 for any missing key, then builds one list
 * row per item. Picking an item runs clickItemChangeBT, which saves the slot and then refreshes
 * the equipped boxes, the derived player stats and the displayed counts, in that order. Player
 * stats and save data sit in public static fields, so they outlive scene loads such as gameStart
 * and goGacha, and game_return_sw can send a returning player straight to stage select. Start must
 * run before the other handlers, since it fills item[] and the item data.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleController : MonoBehaviour
{
	/// <summary>
	/// Loop index shared by Start and itemNumChange; each of them resets it to 0 before its loop.
	/// </summary>
	private
	int n;
	public
	GameObject ITEMSELECT;
	public
	GameObject StageSelect;
	public
	GameObject StartBtn;
	public
	GameObject StageInfo;
	public
	GameObject ItemSelect;
	public
	GameObject ItemChangeCanvas;
	public
	GameObject ItemInfo;
	public
	GameObject ItemDatas;
	public
	GameObject ItemLists;
	/// <summary>
	/// One instantiated row per item id, written by index in Start, so it must hold at least as
	/// many elements as itemlist.
	/// </summary>
	public
	GameObject[] item;

	public
	GameObject ChallangeStage;
	public
	GameObject StageBoxies;


	//GameControllerからの入力情報を取得  
	public static int game_return_sw;
	public static int player_hp;
	public static int player_mhp;
	public static int player_lv;
	public static int player_exp;
	public static int player_atk;
	public static int player_def;
	public static float player_time;
	public static float player_push;

	public static int player_lifeup;
	public static int player_damage;
	public static int player_getgold;
	public static int player_syugyo;
	public static int player_kaihi;
	public static int player_hit;
	public static int player_kill;

	public static int player_lv_mhp;
	public static int player_lv_atk;
	public static int player_lv_def;
	public static int gacha_select;
	public static int gacha_get_item;

	/// <summary>
	/// Three equip slots, each holding an item id that indexes itemlist and playerItemBox; 0 is the
	/// default when nothing is saved.
	/// </summary>
	public static int[] equipItem = new int[3];
	public static int selectItem = 0;
	public static int selectEqItem = 0;
	public static int stageSelect = 0;
	/// <summary>
	/// Per-etcID count of the equipped items, rebuilt by PlayerStatusUpdate; an item's etcID must
	/// be below 20.
	/// </summary>
	public static int[] player_etc_id = new int[20];

	//ガチャ
	public
	static int gacha_get_item_sw = 0;
	public
	static int gacha_get_item_new_sw = 0;
	public
	static int gacha_get_item_rare = 0;

	/// <summary>
	/// Sizes stageScore when the type initializes and bounds every stage loop, so it must match the
	/// number of saved stage keys.
	/// </summary>
	public
	static int gameStageNum = 14;
	public
	static int gameItemNum = 96;
	public
	static int gameIconNum = 10;

	//ステージスコア
	public
	static float[] stageScore = new
	float[gameStageNum];

	/// <summary>
	/// Owned count per item id, saved under "playerItemBox" plus the id.
	/// </summary>
	public
	static int[] playerItemBox = new
	int[gameItemNum];

	void Start()
	{
		// A missing key is written as 0 so that later loads find it.
		for (int i = 0; i < 3; i++)
		{
			if (PlayerPrefs.HasKey("equipItem" + i))
			{
				equipItem[i] = PlayerPrefs.GetInt("equipItem" + i);
			}
			else
			{
				PlayerPrefs.SetInt("equipItem" + i, 0);
				equipItem[i] = 0;

			}
		}
		for (int i = 0; i < gameStageNum; i++)
		{
			if (PlayerPrefs.HasKey("stageScore" + i))
			{
				stageScore[i] = PlayerPrefs.GetFloat("stageScore" + i);
			}
			else
			{
				stageScore[i] = 0;
				PlayerPrefs.SetFloat("stageScore" + i, 0);

			}
		}
		for (int i = 0; i < gameItemNum; i++)
		{
			if (PlayerPrefs.HasKey("playerItemBox" + i))
			{
				playerItemBox[i] = PlayerPrefs.GetInt("playerItemBox" + i);
			}
			else
			{
				playerItemBox[i] = 0;
				PlayerPrefs.SetInt("playerItemBox" + i, 0);

			}
		}

		//チャレンジステージ
		if (PlayerPrefs.HasKey("playerCallangeStage"))
		{
			if (PlayerPrefs.HasKey("playerCallangeStage"))
			{
				challangeScore = PlayerPrefs.GetInt("playerCallangeStage");
			}
			else
			{
				challangeScore = 0;
				PlayerPrefs.SetInt("playerCallangeStage", 0);

			}
		}

		Debug.Log(challangeScore);


		// プレイヤーの所持金を読込
		if (PlayerPrefs.HasKey("playerGold"))
		{
			player_gold = PlayerPrefs.GetInt("playerGold");
		}
		else
		{

			PlayerPrefs.SetInt("playerGold", 0);
			player_gold = 0;

		}

		// Fills itemlist, which must be done before its Length is read below.
		ItemDatas.GetComponent<itemdata>().getItemList();


		// Rows fill a column from y 120 down in steps of 50 (120, 70, 20, -30, -80, -130);
		// reaching -180 moves to a new column 300 to the right, so each column holds six rows.
		float px = 0;
		float py = 120;
		n = 0;
		int itemLength = ItemDatas.GetComponent<itemdata>().itemlist.Length;
		while (itemLength != n)
		{
			item[n] = Instantiate(ITEMSELECT);
			item[n].transform.SetParent(ItemLists.transform, false);
			item[n].GetComponent<RectTransform>().anchoredPosition = new Vector2(px, py);
			// The shown count is the owned count minus each slot that equips this id; for example,
			// 2 owned and equipped in two slots gives 0, shown as "×0個(E)".
			int itemNum = playerItemBox[n];


			//    アイテム　装着数　除外計算
			if (n == 0)
			{
				// Item 0 always counts as one owned and is never reduced by equipping, so it
				// always shows "×1個" and can fill all three slots.
				itemNum = 1;
				playerItemBox[0] = 1;

			}
			else
			{
				for (int j = 0; j < 3; j++)
				{
					if (equipItem[j] == n)
					{
						itemNum--;
					}
				}

			}

			//   所持数によってテキスト記憶
			if (playerItemBox[n] > 0)
			{
				// アイテム名
				item[n].transform.FindChild("name").GetComponent<Text>().text = ItemDatas.GetComponent<itemdata>().itemlist[n].name;
				// アイテムINFO
				item[n].transform.FindChild("INFO").GetComponent<Text>().text = ItemDatas.GetComponent<itemdata>().itemlist[n].Iinfo;

				//   所持数数値変動のチェック
				if (itemNum != playerItemBox[n])
				{
					item[n].transform.FindChild("change").GetComponent<Text>().text = "×" + itemNum + "個(E)";
				}
				else
				{


					item[n].transform.FindChild("change").GetComponent<Text>().text = "×" + itemNum + "個";
				}

				// アイテム選択を押したらidと個数送信
				item[n].GetComponent<itemselect>().itemId = ItemDatas.GetComponent<itemdata>().itemlist[n].id;
				item[n].GetComponent<itemselect>().itemNum = itemNum;
				// アイテムIconセット
				GameObject uiobj = Instantiate(itemIcon[ItemDatas.GetComponent<itemdata>().itemlist[n].icon]);
				uiobj.transform.SetParent(item[n].transform, false);
				uiobj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105f, 8f);
			}
			else
			{
				// アイテム名
				item[n].transform.FindChild("name").GetComponent<Text>().text = "？？？？？？";
				// アイテムINFO
				item[n].transform.FindChild("INFO").GetComponent<Text>().text =
				"?????????????";
				item[n].transform.FindChild("change").GetComponent<Text>().text = "";
				item[n].GetComponent<itemselect>().itemNum = itemNum;

				// アイテムIconセット
				GameObject uiobj = Instantiate(itemIcon[3]);
				uiobj.transform.SetParent(item[n].transform, false);
				uiobj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105f, 8f);

			}

			py = py - 50;
			if (py == -180)
			{
				px = px + 300;
				py = 120;
			}
			n++;

		}
		NowPage = 1;
		// Six rows per page, so 96 items give 16 pages and 7 items give 2.
		LastPage = Mathf.Ceil(itemLength / 6f);
		NumberText.GetComponent<Text>().text = NowPage + "/" + LastPage;

		// A value of 1 skips the title and opens stage select directly.
		if (game_return_sw == 1)
		{
			clickStartBTN();
		}
	}








	//アイテムセレクトの表示させるときに呼び出し
	public void openItemSelectCanvas()
	{
		// The canvas is activated first because GameObject.Find, used by the next two calls, does
		// not find inactive objects.
		ItemSelect.SetActive(true);

		UpdatePlayerEqItem();
		PlayerStatusUpdate();
	}

	//    文字情報のみをCanvas上アイテムボックスに代入
	public void UpdatePlayerEqItem()
	{

		for (int i = 0; i < 3; i++)
		{
			// The boxes are looked up by the names ITEMBOX0 to ITEMBOX2 and show the item
			// currently in each slot.
			GameObject.Find("ITEMBOX" + i).transform.FindChild("name").GetComponent<Text>().text = ItemDatas.GetComponent<itemdata>().itemlist[equipItem[i]].name;
			GameObject.Find("ITEMBOX" + i).transform.FindChild("INFO").GetComponent<Text>().text = ItemDatas.GetComponent<itemdata>().itemlist[equipItem[i]].Iinfo;
		}

	}
	public GameObject NumberText;

	public void clickItemChangeBT()
	{
		// selectEqItem is the slot index (0 to 2) and selectItem is the item id put into it.
		// ボタンを押したら装備中のアイテムを変更
		equipItem[selectEqItem] = selectItem;
		// The choice is saved at once, under the same key that Start reads.
		PlayerPrefs.SetInt("equipItem" + selectEqItem, selectItem);
		//  プレイヤーの装備以外の所持数の変更用
		Debug.Log(selectItem);

		UpdatePlayerEqItem();
		PlayerStatusUpdate();
		// Counts are recomputed because the old and the new item both change how many copies are
		// free.
		itemNumChange();
	}

	//    プレイヤーが装備したアイテム以外の値表示
	public void itemNumChange()
	{
		n = 0;
		int itemLength = ItemDatas.GetComponent<itemdata>().itemlist.Length;
		while (itemLength != n)
		{
			// Same counting as Start; here the n != 0 test keeps item 0 from being reduced.
			int itemNum = playerItemBox[n];

			for (int j = 0; j < 3; j++)
			{
				// 装備中のアイテムは所持数を減らす（最初のアイテムは除く）
				if (equipItem[j] == n && n != 0)
				{

					itemNum--;
				}
			}

			//   所持数によってテキスト記憶
			if (playerItemBox[n] > 0)
			{
				//   所持数数値変動のチェック
				if (itemNum != playerItemBox[n])
				{
					item[n].transform.FindChild("change").GetComponent<Text>().text = "×" + itemNum + "個(E)";
					// The row also keeps the free count so the select button passes it along.
					item[n].GetComponent<itemselect>().itemNum = itemNum;
				}
				else
				{


					item[n].transform.FindChild("change").GetComponent<Text>().text = "×" + itemNum + "個";
					item[n].GetComponent<itemselect>().itemNum = itemNum;
				}

			}
			else
			{
				// Unowned items show no count text.
				item[n].transform.FindChild("change").GetComponent<Text>().text = "";
				item[n].GetComponent<itemselect>().itemNum = itemNum;
			}
			n++;
		}
	}

	void PlayerStatusUpdate()
	{

		// Base values are restored on every call, so the equipment bonuses below are applied once
		// and don't pile up across calls.
		player_hp = 150;
		player_mhp = 150;
		player_lv = 1;
		player_exp = 0;
		player_atk = 20;
		player_def = 10;
		player_time = 60;
		player_push = 2;
		player_syugyo = 10;
		player_lifeup = 100;
		player_kill = 0;
		player_kaihi = 0;
		player_hit = 100;
		player_damage = 100;
		player_lv_mhp = 10;
		player_lv_atk = 4;
		player_lv_def = 3;
		player_getgold = 100;

		// 装備情報クリア
		for (int j = 0; j < player_etc_id.Length; j++)
		{
			// Cleared so that only the current three slots are counted.
			player_etc_id[j] = 0;

		}

		for (int i = 0; i < 3; i++)
		{
			// Each slot adds its item's flat stats; an item equipped twice is added twice.
			Item item = ItemDatas.GetComponent<itemdata>().itemlist[equipItem[i]];

			player_atk += item.atk;
			player_def += item.def;
			player_mhp += item.mhp;
			player_hp += item.hp;
			player_time += item.time;
			player_lifeup += item.lifeup;
			player_syugyo += item.syugyo;
			// syugyo is clamped to 0 after each item, so a negative item can't take it below zero,
			// even in the middle of the sum.
			if (player_syugyo < 0)
			{
				player_syugyo = 0;
			}
			// push adds a tenth of the item value; for example, push 5 adds 0.5 to the base of 2.
			player_push += item.push / 10f;
			// Index 0 is counted too, but none of the branches below reads it.
			player_etc_id[item.etcID] += 1;
		}

		// そしょうのせんみん 下
		if (player_etc_id[1] >= 1)
		{
			// Each bonus scales with how many slots share the etcID; two equipped items with etcID
			// 1 raise lv_atk from 4 to 8.
			player_lv_atk += 2 * player_etc_id[1];
		}
		// 天才のくんしょう 下
		if (player_etc_id[2] >= 1)
		{
			player_lv_atk += 1 * player_etc_id[2];
		}
		// 秀才のくんしょう 下
		if (player_etc_id[3] >= 1)
		{
			player_lv_def += 1 * player_etc_id[3];
		}
		// ふつうのくんしょう
		if (player_etc_id[4] >= 1)
		{
			player_lv_mhp += 2 * player_etc_id[4];
			player_lv_atk += 2 * player_etc_id[4];
			player_lv_def += 2 * player_etc_id[4];
		}
		// どうしょうのくんしょう
		if (player_etc_id[5] >= 1)
		{
			player_lv_mhp -= 5 * player_etc_id[5];
			player_lv_atk -= 1 * player_etc_id[5];
			player_lv_def += 2 * player_etc_id[5];
		}
		// どどんここ
		if (player_etc_id[6] >= 1)
		{
			player_lv_mhp -= 5 * player_etc_id[6];
			player_lv_atk += 2 * player_etc_id[6];
			player_lv_def -= 1 * player_etc_id[6];
		}
		//どろぼうのし
		if (player_etc_id[7] >= 1)
		{

			player_getgold += 20 * player_etc_id[7];
		}
		//きんかんのし
		if (player_etc_id[8] >= 1)
		{
			player_getgold += 50 * player_etc_id[8];
		}
		//ユーカリ
		if (player_etc_id[9] >= 1)
		{
			player_kaihi += 10 * player_etc_id[9];
		}
		//ラベンダー
		if (player_etc_id[10] >= 1)
		{
			player_kaihi += 15 * player_etc_id[10];
		}
		//ソードあっぷ
		if (player_etc_id[11] >= 1)
		{
			player_kill += 5 * player_etc_id[11];
		}
		//バトルおーら
		if (player_etc_id[12] >= 1)
		{
			player_lv_mhp -= 1 * player_etc_id[12];
			player_lv_atk += 4 * player_etc_id[12];
			player_lv_def -= 2 * player_etc_id[12];
		}

		//ふわみらえ
		if (player_etc_id[13] >= 1)
		{
			player_hit -= 50 * player_etc_id[13];
			player_damage += 50 * player_etc_id[13];
		}
		//いしぶつけほん
		if (player_etc_id[14] >= 1)
		{
			player_damage += 10 * player_etc_id[14];
		}
		//やりのしん
		if (player_etc_id[15] >= 1)
		{
			player_lv_atk += 3 * player_etc_id[15];
		}
		//あんさつそうび
		if (player_etc_id[16] >= 1)
		{
			player_lv_mhp += 5 * player_etc_id[16];
			player_lv_atk += 3 * player_etc_id[16];
			player_lv_def -= 1 * player_etc_id[16];
		}
		//ふわわほん
		if (player_etc_id[17] >= 1)
		{
			player_hit -= 15 * player_etc_id[17];
		}
		//		画面にプレイヤーのHPを表示
		GameObject.Find("ItemSelectCanvas").transform.FindChild("HP").GetComponent<Text>().text =
			"HP " + player_hp + "/" + player_mhp;

		// Only HP, attack and defense are displayed; the other derived stats are only stored in
		// the static fields.
		GameObject.Find("ItemSelectCanvas").transform.FindChild("ATK").GetComponent<Text>().text =
			"こうげき " + player_atk;

		GameObject.Find("ItemSelectCanvas").transform.FindChild("DEF").GetComponent<Text>().text =
			"ぼうぎょ " + player_def;

	}


	public
	void clickStartBTN()
	{
		// StageSelect is activated before the Find calls below so that money and the stage boxes
		// can be found.
		StageSelect.SetActive(true);
		// 前回隠したチャレンジステージも探せるように表示し直す
		ChallangeStage.SetActive(true);
		//  プレイヤーの所持金を記載
		GameObject.Find("money").GetComponent<Text>().text = " " + player_gold;

		// Counts the stages that have a box and a positive score; the thresholds at the end use
		// this count.
		int cnt = 0;
		for (int i = 0; i < gameStageNum; i++)
		{

			// A box that isn't found is skipped, and a stage with score 0 keeps its existing text.
			if (GameObject.Find("stageBox" + i) != null && stageScore[i] > 0)
			{
				Debug.Log(i);

				// スコアのフォーマットをして小数点第二位まで表示
				if (i == 13)
				{
					GameObject.Find("stageBox" + i).transform.FindChild("Time").GetComponent<Text>().text = stageScore[i].ToString("N2");

				}
				else
				{
					GameObject.Find("stageBox" + i).transform.FindChild("Time").GetComponent<Text>().text = stageScore[i].ToString("N2");

				}


				cnt++;
			}
			else if (i == 13)
			{
				// Stage 13 with no score shows the challenge score out of 120 instead of a time;
				// Find must return a box here.
				GameObject.Find("stageBox" + i).transform.FindChild("Time").GetComponent<Text>().text = challangeScore + "/120";
			}

		}
		// ステージ選択の出てくるものを消す処理
		if (cnt < 8)
		{
			// Fewer than 8 scored stages hide StageBoxies, and fewer than 12 also hide the
			// challenge stage.
			StageBoxies.SetActive(false);
		}
		if (cnt < 12)
		{
			ChallangeStage.SetActive(false);

		}
	}

	public void openItemInfo()
	{
		ItemInfo.SetActive(true);
	}

	public int NowPage;
	public float LastPage;

	public void itemInfoChange()
	{
		// selectItem must be set before this call; it is used directly as an itemlist index.
		Item item = ItemDatas.GetComponent<itemdata>().itemlist[selectItem];
		GameObject.Find("ItemInfo").transform.FindChild("ItemName").GetComponent<Text>().text = item.name;
		GameObject.Find("ItemInfo").transform.FindChild("Rare").GetComponent<Text>().text = item.rare;
		GameObject.Find("ItemInfo").transform.FindChild("Etc").GetComponent<Text>().text = item.etc;
		GameObject.Find("ItemInfo").transform.FindChild("Status").GetComponent<Text>().text = item.status;
		// アイコンを全部オフにする
		for (int i = 0; i <= gameIconNum; i++)
		{
			// アイコン変更
			GameObject.Find("ItemIcon" + i).GetComponent<Image>().enabled = false;

		}
		// アイコン変更
		GameObject.Find("ItemIcon" + item.icon).GetComponent<Image>().enabled = true;
	}
	/*
	 * セーブデータ削除ボタン
	 * */
		public void clickDataResetBT()
	{
		// テキスト表示
		GameObject.Find("DRText").GetComponent<Text>().text = "データを削除しました。";
		// 装着中
		for (int i = 0; i < 3; i++)
		{
			// Equipment, stage scores, item counts and gold are zeroed both in memory and in
			// PlayerPrefs.
			PlayerPrefs.SetInt("equipItem" + i, 0);
			equipItem[i] = 0;
		}
		// ステージスコア記録
		for (int i = 0; i < gameStageNum; i++)
		{
			stageScore[i] = 0;
			PlayerPrefs.SetFloat("stageScore" + i, 0);

		}
		// アイテムボックス記録
		for (int i = 0; i < gameItemNum; i++)
		{
			playerItemBox[i] = 0;
			PlayerPrefs.SetInt("playerItemBox" + i, 0);

		}
		//  所持金
		PlayerPrefs.SetInt("playerGold", 0);


		player_gold = 0;

		// Redraws the count text. Names and icons stay as they were until Start runs again.
		itemNumChange();
	}


	//  Iconセット用のヒエラルキー用
	public GameObject[] itemIcon;

	//  アイテムリスト ページ送り

	public void clickNextPageBT()
	{
		// The 300 step matches the column width used in Start, so each page shifts the list by one
		// column.
		if (NowPage < LastPage)
		{
			NowPage++;
			// 移動させたい値ここ

			Vector2 vec2 = GameObject.Find("ItemLists").GetComponent<RectTransform>().anchoredPosition;
			vec2.x = vec2.x - 300;

			GameObject.Find("ItemLists").GetComponent<RectTransform>().anchoredPosition = vec2;

			// ページ表示    
			GameObject.Find("NumberText").GetComponent<Text>().text = NowPage + "/" + LastPage;
		}
	}
	public void clickPrevPageBT()
	{
		if (NowPage > 1)
		{
			NowPage--;
			// 移動させたい値ここ
			Vector2 vec2 = GameObject.Find("ItemLists").GetComponent<RectTransform>().anchoredPosition;
			vec2.x = vec2.x + 300;

			GameObject.Find("ItemLists").GetComponent<RectTransform>().anchoredPosition = vec2;
			// ページ表示    
			GameObject.Find("NumberText").GetComponent<Text>().text = NowPage + "/" + LastPage;
		}
	}

	// money数字
	public static int player_gold;

	//チャレンジステージ
	public
	static int challangeScore;
	public
	static int playerMoney;
	public
	void gameStart() {
		// Loads the scene named "game"; the static fields above stay set for it to read.
		Application.LoadLevel("game");
	}
	public
	void goGacha()
	{
		Application.LoadLevel("gacha");

	}

}
