/*
 * Runs one timed battle stage. Start copies the player's stats from TitleController's static
 * fields, loads the stage's monster rows through sdScript and spawns the first monster. The
 * attack, shugyou and inoru handlers each call timer_sw_check first and then act only while
 * all_btn_sw is 1, and Update counts down once timer_sw is 0. A defeated monster goes through
 * changeMonsterObj, which grants rewards, destroys it (running lvCheck), advances MobNum, runs
 * clearCheck and spawns the next. Clearing, or running out of time, adds gold and items to
 * TitleController and PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class gamecontroller : MonoBehaviour {

	/// <summary>
	/// Seconds left, starting from TitleController.player_time; Update lowers it only after the
	/// first button press.
	/// </summary>
	private float time;
	/// <summary>
	/// Set to 1 when the stage clears or the stage-13 timer runs out; this stops the countdown and
	/// stops createMonster from spawning.
	/// </summary>
	public int clear_check_sw;
	public float player_hp;
	public float player_mhp;
	public int player_lv;
	public int player_exp;
	public int player_atk;
	public int player_def;
	public int player_syugyo;
	public int player_next_exp;
	public float player_push;
	public int player_lifeup;
	public int player_getgold;
	public int player_hit;
	public int player_damage;
	public int player_kaihi;
	public int player_kill;
	public int get_gold;
	public int shugyou_btn_sw=1;
	public int inoru_btn_sw=1;
	/// <summary>
	/// 1 lets the action buttons work; 0 blocks them while dead or after the stage ends, and is the
	/// state ReturnClick needs.
	/// </summary>
	public int all_btn_sw=1;
	/// <summary>
	/// Starts at 1 and drops to 0 on the first button press, which hides the start canvas and
	/// starts the countdown.
	/// </summary>
	public int timer_sw=1;
	public float monster_id;
	public float monster_hp;
	public float monster_mhp;
	public int monster_lv;
	public int monster_exp;
	public int monster_outexp;
	public int monster_gold;
	public int monster_outgold;
	public int monster_atk;
	public int monster_def;
	public int monster_dropItem;
	public string monster_name;
	public GameObject[] monster;
	public GameObject nowMob;
	public static int atk_btn_sw = 1;
	public itemdata Itemdata;
	public int plus_exp;
	public int StageNum;
	/// <summary>
	/// One row per monster from sdScript: column 0 indexes the monster prefab array and column 1 is
	/// the level bonus that createMonster calls opitionLv.
	/// </summary>
	public int[,] getMstatus;
	public int MobNum;
	public int MobLast;
	public float clearTime;
	public Text timeText;
	/// <summary>
	/// Drop ids gathered during the run; duplicates stay, and each entry adds one to the item box
	/// when the run ends.
	/// </summary>
	public List<int> getItemList= new List<int>();
	public string[] mStatus;
	/// <summary>
	/// Becomes 1 when clearCheck rolls the extra monster, which makes createMonster use its
	/// per-stage table instead of getMstatus.
	/// </summary>
	public int hiddenMob;
	public float bar_status;
	public stagedata sdScript;
	public GameObject player;
	public GameObject Hpbar;
	public GameObject Death;
	public GameObject stageClear;
	public GameObject gameOver;
	public GameObject challange;
	public GameObject newFlag;
	public GameObject newFlag2;
	public GameObject setDamage;
	public GameObject view_damage;
	public GameObject canvasNum;
	public GameObject setCanvas;
	// Use this for initialization
	void Start () {
		player_hp = TitleController.player_hp;
		player_mhp = TitleController.player_mhp;
		player_lv = TitleController.player_lv;
		player_exp = TitleController.player_exp;
		player_atk = TitleController.player_atk;
		player_def = TitleController.player_def;
		player_push =TitleController.player_push;
		player_syugyo = TitleController.player_syugyo;
		// Exp needed for the next level is lv*5 + lv*lv; at level 3 that is 15 + 9 = 24.
		player_next_exp = player_lv*5+ player_lv*player_lv;
		player_getgold = TitleController.player_getgold;
		player_kill = TitleController.player_kill;
		player_kaihi = TitleController.player_kaihi;
		player_damage =  TitleController.player_damage;
		player_hit = TitleController.player_hit;
		player_lifeup = TitleController.player_lifeup;
		time = TitleController.player_time;
		Debug.Log (player_getgold);
		hiddenMob = 0;
		get_gold = 0;
		clearTime = 0;
		changePlayerHp ();
		playerstatusupdate ();
		MobNum = 0;
		// Must run before MobLast and createMonster, which both read getMstatus; on stage 3 it
		// also overrides HP to 1.
		getMobList ();
		// The rows have two columns, so half the element count is the row count: 10 rows hold 20
		// ints, giving MobLast 10.
		MobLast = getMstatus.Length/2;
		GameObject.Find ("mobNokori").GetComponent<Text> ().text = "モンスター "+MobNum+"/"+MobLast;
		timeText.GetComponent<Text> ().text = time.ToString ("N2");
		createMonster ();
		GameObject.Find ("getGold").GetComponent<Text> ().text = "0";
	}
	
	// Update is called once per frame
	void Update () {
		// Counts only while the stage is live and the timer started; the game-over branch sets
		// time to exactly 0, so time != 0 stops it afterwards.
		if (clear_check_sw == 0) {
			if (time != 0 && timer_sw == 0) {
			

				time -= Time.deltaTime;
			
				// Running out on stage 13 shows a result with the monster count and full gold; any
				// other stage is a game over with reduced gold.
				if (time < 0) {
					if (StageNum == 13) {
						//チャレンジ終了処理
						challange.SetActive (true);
						Death.SetActive (false);
						all_btn_sw = 0;
						clear_check_sw = 1;
						GameObject.Find ("clearTime").GetComponent<Text> ().text = "モンスターの数:" + MobNum.ToString ("N0") + "/" + 121;
						// Only a higher count than the stored best is saved and flagged as new.
						if (TitleController.challangeScore < MobNum) {
							PlayerPrefs.SetInt("playerCallangeStage",MobNum);
							TitleController.challangeScore = MobNum;
							newFlag2.SetActive(true);
						}else{
							newFlag2.SetActive(false);
						}
						GameObject.Find ("getItemText").GetComponent<Text> ().text =string.Empty;
						// Every dropped id is listed by name, added to the item box and saved
						// under a key built from the id.
						foreach (int getitem in getItemList) {
							Itemdata.getItemList();
							GameObject.Find ("getItemText").GetComponent<Text> ().text += "・"+Itemdata.itemlist[getitem].name+"\n";
							TitleController.playerItemBox[getitem]++;
							PlayerPrefs.SetInt("playerItemBox"+getitem,TitleController.playerItemBox[getitem]);	
						}
						GameObject.Find ("Gold").GetComponent<Text> ().text = "獲得Gold " + get_gold;
						
						TitleController.player_gold += get_gold;
						PlayerPrefs.SetInt("playerGold",TitleController.player_gold);
						GameObject.Find ("TotalGold").GetComponent<Text> ().text = "合計Gold " + TitleController.player_gold;
					}else{
						time=0f;
						gameOver.SetActive (true);
						Death.SetActive (false);
						all_btn_sw = 0;
						GameObject.Find ("Gold").GetComponent<Text> ().text = "獲得Gold " + get_gold+"×80%";
						// Timeout keeps 80% of the gold, rounded: 125 becomes 100 and 123 (98.4)
						// becomes 98.
						get_gold =Mathf.RoundToInt(get_gold * 0.8f);
						
						TitleController.player_gold += get_gold;
						PlayerPrefs.SetInt("playerGold",TitleController.player_gold);
						GameObject.Find ("TotalGold").GetComponent<Text> ().text = "合計Gold " + TitleController.player_gold;
					}
					GameObject.Find ("retire").SetActive (false);
				}
			}


			}

		// Redrawn every frame, so the label still shows the final value after the timer stops.
		timeText.GetComponent<Text> ().text = "のこり時間 " + time.ToString ("N2");

	}


	//攻撃クリック時
	public void atkClick(){
		timer_sw_check ();
		if (all_btn_sw == 1) {
		
			int atk_damage = 0;
			int check_end = 0;
			// Random.Range with ints excludes the upper bound, so x is 1 to 99; a player_hit of 99
			// or more always hits.
			int x = Random.Range (1, 100);
			if (x <= player_hit) {
				x = Random.Range (1, 100);
				// Uses a strict less-than, so player_kill 5 succeeds for rolls 1 to 4, i.e. 4 out
				// of 99.
				if (x < player_kill) {
					atk_damage = 9999;
				} else {
					// Integer math: atk 40 with player_damage 150 gives 60, minus def 20 is 40; a
					// landed hit deals at least 1 while a miss deals 0.
					atk_damage = player_atk * player_damage / 100 - monster_def;
					if (atk_damage <= 0)
						atk_damage = 1;
				}
			} else {

				atk_damage = 0;
			}
			monster_hp -= atk_damage;
			//ダメージ表示
			view_damage = Instantiate (setDamage);
			view_damage.GetComponent<TextMesh> ().text = atk_damage.ToString ("N0");
			view_damage.transform.SetParent (nowMob.transform, false);

			// A killed monster rolls its drop and goes through the defeat reward path (empty
			// string), and gets no counterattack.
			if (monster_hp <= 0) {
				checkMobDrop ();
				changeMonsterObj (string.Empty);
				check_end = 1;
			} else {
			
				changeMonsterHp();
			}
			if (check_end == 0) {
			
				// The surviving monster strikes back; player_kaihi is the dodge chance, and a hit
				// deals monster_atk minus player_def, at least 1.
				x = Random.Range (1, 100);
				if (x < player_kaihi) {
					atk_damage = 0;
				}else{
					atk_damage = monster_atk - player_def;
					if(atk_damage <=0)
						atk_damage = 1;
				}
				player_hp -= atk_damage;
				//ダメージ表示
				view_damage = Instantiate (setDamage);
				view_damage.GetComponent<TextMesh> ().text = atk_damage.ToString ("N0");
				view_damage.transform.SetParent (player.transform, false);
				
				// The death check runs before the HP display, so the Death panel and the bar
				// update on the same click.
				playerDeathCheck ();
				changePlayerHp ();
			
			}
		
		}
	}
	//修行クリック時
	public void shugyouClick(){
		timer_sw_check ();
		if (all_btn_sw == 1) {
			Debug.Log(player_syugyo);
			Debug.Log( Mathf.Floor(player_mhp * player_syugyo/100));
			// Costs a percentage of max HP, floored: mhp 200 with player_syugyo 10 costs 20, and
			// HP can drop to zero or below.
			player_hp -= Mathf.Floor (player_mhp * player_syugyo/100);

			// Integer math: level 5 with monster_exp 37 gives 10 + 3 = 13 exp.
			plus_exp = player_lv*2 + monster_exp/10;
			player_exp += plus_exp;
			//経験値表示
			view_damage = Instantiate (canvasNum, new Vector2 (55, 0), Quaternion.identity);
			view_damage.GetComponent<Text> ().text = "+"+plus_exp.ToString ("N0");
			view_damage.transform.SetParent (setCanvas.transform, false);		
			lvCheck();

			playerDeathCheck ();
			changePlayerHp ();
		}
	}
	//祈りクリック時
	public void inoruClick(){
		timer_sw_check ();
		if (all_btn_sw == 1) {
			// The roll is 1 to player_lv + 29; it is scaled by player_lifeup percent with integer
			// division, so lifeup 150 and roll 7 give 1050/100 = 10.
			int inoru_ticket = Random.Range (1, player_lv + 30);		
			inoru_ticket = Mathf.RoundToInt(player_lifeup * inoru_ticket/100);
			if(inoru_ticket <0)inoru_ticket=0;
			//回復表示
			player_hp += inoru_ticket;
			// Healing never raises HP above max.
			if(player_hp > player_mhp) player_hp = player_mhp;
			view_damage = Instantiate (setDamage);
			view_damage.GetComponent<TextMesh> ().text = "+"+inoru_ticket.ToString ("N0");
			view_damage.GetComponent<TextMesh>().color =new Color(1f,1f,0f);
			view_damage.transform.SetParent (player.transform, false);
			changePlayerHp ();
		

						
			}


	}
	//scene切り替え
	public void timer_sw_check(){
		// Acts only once; later calls find timer_sw already 0 and do nothing.
		if (timer_sw == 1) {
			timer_sw = 0;
			GameObject.Find ("StartCanvas").SetActive (false);
		}

	}
	//ペケがクリックされた時
	public void ReturnClick(){
		// While buttons are blocked, each click heals 1 to player_lv*2 + 9; reaching max HP
		// restores the buttons and hides the Death panel.
		if (all_btn_sw == 0) {
						
			player_hp +=Random.Range(1,player_lv*2+10);
			if (player_hp >= player_mhp) {
				player_hp = player_mhp;			
				all_btn_sw = 1;
				Death.SetActive (false);
			}
			changePlayerHp();
		}
	}
	//もう一度クリックされた時
	public void RetryClick(){
		Application.LoadLevel ("game");
		// Set after the load call, so the flag is in place when the next scene's scripts start.
		TitleController.game_return_sw = 1;
	}
	//タイトルに戻るボタンがクリックされた時
	public void ReturnTitleClick(){
		Application.LoadLevel ("title");
		TitleController.game_return_sw = 1;
	}

	
	//プレイヤーのHPメーターを更新
	public void changePlayerHp(){
		GameObject.Find ("HP").GetComponent<Text> ().text = "HP " + player_hp + "/" + player_mhp;
		
		// The bar takes the fraction of max HP: 50 of 200 sets the slider to 0.25.
		bar_status = (player_hp)/player_mhp;
		GameObject.Find ("Hpbar").GetComponent<Slider>().value = bar_status;
	}

	private void playerstatusupdate(){
		GameObject.Find ("Lv").GetComponent<Text> ().text = "Lv " + player_lv;
		GameObject.Find ("ATK").GetComponent<Text> ().text = "こうげき " + player_atk;
		GameObject.Find ("DEF").GetComponent<Text> ().text = "ぼうぎょ " + player_def;
		changePlayerHp ();
	}
	//プレイヤーの死亡確認
	private void playerDeathCheck(){
		// Blocking all_btn_sw here is what lets ReturnClick heal the player back.
		if (player_hp <= 0) {
			all_btn_sw = 0;
			Death.SetActive (true);
		}
	}
	//クリアチェックを行います
	private void clearCheck(){
		//モブ配置数がクリアになったら
		if (MobLast <= MobNum) {
			int hiddenCheck;
			hiddenCheck = Random.Range(1,16);
			// When the hidden monster is chosen nothing else happens here; the following
			// createMonster call spawns it, and its defeat brings clearCheck back with hiddenMob
			// at 1, so the stage clears.
			if(hiddenCheck == 1 && hiddenMob ==0){
				//隠しモブ
				hiddenMob = 1;
			}else{
				//クリア
				stageClear.SetActive (true);
				Death.SetActive (false);
				all_btn_sw = 0;
				clear_check_sw = 1;
				// Elapsed time is the starting time minus what is left: 60 minus 12.5 is 47.5.
				clearTime = TitleController.player_time - time;
				GameObject.Find ("clearTime").GetComponent<Text> ().text = "クリアタイム:" + clearTime.ToString ("N2");
				GameObject.Find ("retire").SetActive (false);
				int nStageIndex = TitleController.stageSelect;

				//記録更新
				if(TitleController.stageScore[nStageIndex] > clearTime
				   || TitleController.stageScore[nStageIndex] == 0f){
					PlayerPrefs.SetFloat("stageScore"+nStageIndex,clearTime);
					TitleController.stageScore[nStageIndex] = clearTime;
					newFlag.SetActive(true);
				}else{
					newFlag.SetActive(false);
				}


				GameObject.Find ("getItemText").GetComponent<Text> ().text =string.Empty;
				foreach (int getitem in getItemList) {
					Itemdata.getItemList();
					GameObject.Find ("getItemText").GetComponent<Text> ().text += "・"+Itemdata.itemlist[getitem].name+"\n";
					TitleController.playerItemBox[getitem]++;
					PlayerPrefs.SetInt("playerItemBox"+getitem,TitleController.playerItemBox[getitem]);	
				}

				GameObject.Find ("Gold").GetComponent<Text> ().text = "獲得Gold " + get_gold;

				TitleController.player_gold += get_gold;
				PlayerPrefs.SetInt("playerGold",TitleController.player_gold);
				GameObject.Find ("TotalGold").GetComponent<Text> ().text = "合計Gold " + TitleController.player_gold;
		
				changeMonsterHp();
			}
		}	
	}

	public void clear_twitter_bt(){
		string shareText = string.Empty;
		// Stage 13 uses the wording for the challenge course; both texts carry level, max HP,
		// attack and defense.
		if (StageNum != 13) {
			shareText = "Stage" + StageNum + "を" + clearTime.ToString ("N2") + "でクリア！ Lv" + player_lv + "/HP" + player_mhp + "/こうげき" + player_atk + "/ぼうぎょ" + player_def+"一分で終わる連打系RPG 一分少女 http://game.example/";
		} else {
			shareText=" チャレンジコースを" + clearTime.ToString ("N2") + "でクリア！ Lv" + player_lv + "/HP" + player_mhp + "/こうげき" + player_atk + "/ぼうぎょ" + player_def+"一分で終わる連打系RPG 一分少女 http://game.example/";
		
		}
		// The text plus the hashtag is URL-escaped before it is added as the share page's query
		// value.
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL (shareText + " #一分少女"));
	}
	public void challange_twitter_bt(){
		string shareText =  "チャレンジコースで" + MobNum.ToString ("N0") + "体まで倒した Lv" + player_lv + "/HP" + player_mhp + "/こうげき" + player_atk + "/ぼうぎょ" + player_def+"一分で終わる連打系RPG 一分少女 http://game.example/";
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL (shareText + " #一分少女"));
		
	}

	private void lvCheck(){
		// Loops so one large gain can give several levels, carrying leftover exp each time.
		while (player_next_exp <= player_exp) {
			player_exp -= player_next_exp;
			player_lv++;
			// Max HP grows by player_lv_mhp plus half a percent, floored: 10 + 300/200 = 11.5
			// becomes 11.
			player_mhp+= Mathf.Floor(TitleController.player_lv_mhp + player_mhp/200f);
			player_atk+= TitleController.player_lv_atk + player_atk/100;
			player_def+= TitleController.player_lv_def + player_def/80;
			// HP is capped when above the new max but not refilled.
			if(player_hp >= player_mhp) player_hp = player_mhp;
			player_next_exp = player_lv*5+ player_lv*player_lv;
			playerstatusupdate();
			// Each tenth level adds 0.2 to player_push.
			if(player_lv % 10 == 0)player_push += 0.2f;
			
		}
		GameObject.Find ("Exp").GetComponent<Text> ().text = "EXP " + player_exp + "/" + player_next_exp;
	}

	public void getMobList(){
		StageNum = TitleController.stageSelect;
		// A stage selection of 0 plays stage 1.
		if(StageNum == 0){
			StageNum = 1;

		}
		getMstatus = sdScript.getStageData (StageNum);
		if(StageNum == 3){
			player_hp = 1;
			changePlayerHp();
		}
		if(StageNum == 13) {
			// Stage 13 and stages above 8 change the camera background; other stages keep the
			// scene's own color.
			GameObject.Find ("Main Camera").GetComponent<Camera>().backgroundColor = new Color(0f,0.1f,0.8f);
		}else if(StageNum > 8){
			GameObject.Find ("Main Camera").GetComponent<Camera>().backgroundColor = new Color(1f,0.3f,0f);
		}

	}
		
	public void changeMonsterHp(){
		bar_status = (monster_hp)/monster_mhp;
		GameObject.Find ("mobHpbar").GetComponent<Slider>().value = bar_status;
	}

	public void changeMonsterObj(string touch){
		int plus_exp;
		// The "touchObj" argument selects the other reward set: a third of max HP plus OutExp and
		// OutGold; any other string, such as atkClick's empty one, gives a fifth plus Exp and
		// Gold.
		if (touch == "touchObj") {
			player_hp += Mathf.Floor(player_mhp/3f);
			plus_exp = monster_outexp;
			player_exp += plus_exp;
			get_gold+= monster_outgold;
		} else {
			player_hp += Mathf.Floor(player_mhp/5);
			plus_exp = monster_exp;
			player_exp += plus_exp;
			get_gold += monster_gold;
		}
		if(player_hp > player_mhp) player_hp = player_mhp;
		//経験値表示
		view_damage = Instantiate (canvasNum, new Vector2 (55, 0), Quaternion.identity);
		view_damage.GetComponent<Text> ().text = "+"+plus_exp.ToString ("N0");
		view_damage.transform.SetParent (setCanvas.transform, false);
		// destroyMonster runs lvCheck, so the exp just added counts before the next monster's
		// stats are built.
		destroyMonster ();
		MobNum++;
		// clearCheck must run before createMonster: after a clear it sets clear_check_sw, so
		// createMonster does not read a getMstatus row past the last.
		clearCheck ();
		createMonster ();
		player.GetComponent<Player> ().player_position_reset ();

		GameObject.Find ("getGold").GetComponent<Text> ().text = get_gold.ToString ("N0");
		GameObject.Find ("mobNokori").GetComponent<Text> ().text = "モンスター "+MobNum+"/"+MobLast;
		changeMonsterHp ();
	}

	private void checkMobDrop(){
		// 1 to 31, so an item drops on 1 in 31 kills.
		int c = Random.Range (1, 32);
		if (c == 1) {
			getItemList.Add(monster_dropItem);
			GameObject.Find ("ItemNum").GetComponent<Text> ().text = getItemList.Count.ToString ("N0");
		}
	}



	private void destroyMonster(){
		// Every object tagged "monster" is removed, not only nowMob.
		GameObject[] targets =GameObject.FindGameObjectsWithTag("monster"); //get all monsters
		lvCheck ();
		foreach(GameObject target in targets){
			Destroy(target, 0f);
	
		}
	}



	public void retireBT(){
		// Leaves a sliver of time so the next Update goes below zero and runs the timeout path;
		// this only works while the countdown is running.
		time = 0.01f;
	}


	private void createMonster(){
		int mobZone;
		int opitionLv;
		// The hidden monster's prefab index and level come from this per-stage table rather than
		// from getMstatus.
		if (hiddenMob == 1 && clear_check_sw == 0) {
			switch (StageNum) {
			case 1:
				mobZone = 1;
				opitionLv = 1;
				break;
			case 2:
				mobZone = 3;
				opitionLv = 5;
				break;
			case 3:
				mobZone = 7;
				opitionLv = 8;
				break;
			case 4:
				mobZone = 11;
				opitionLv = 6;
				break;
			case 5:
				mobZone = 32;
				opitionLv = 1;
				break;
			case 6:
				mobZone = 38;
				opitionLv = 5;
				break;
			case 7:
				mobZone = 39;
				opitionLv = 10;
				break;
			case 8:
				mobZone = 40;
				opitionLv = 10;
				break;
			case 9:
				mobZone = 41;
				opitionLv = 10;
				break;
			case 10:
				mobZone = 42;
				opitionLv = 10;
				break;
			case 11:
				mobZone = 43;
				opitionLv = 10;
				break;
			case 12:
				mobZone = 44;
				opitionLv = 10;
				break;
			case 13:
				mobZone = 1;
				opitionLv = 1;
				break;
			default:
				mobZone = 0;
				opitionLv = 1;
				break;
			}

			nowMob = Instantiate (monster [mobZone], new Vector2 (2f, 1f), Quaternion.identity);

			// A one-element array; the loop only reads stats from the new instance.
			GameObject[] mobs ={ nowMob };
			foreach( var mob in mobs )
			{
				monster_name = mob.GetComponent<monster>().Mob_name;
				// HP gains a tenth per level: Hp 50 at level 8 becomes 50 + 40 = 90.
				monster_hp = mob.GetComponent<monster>().Hp + (mob.GetComponent<monster>().Hp * opitionLv/10);
				monster_mhp = mob.GetComponent<monster>().Mhp + (mob.GetComponent<monster>().Mhp * opitionLv/10);
				monster_outexp = mob.GetComponent<monster>().OutExp + (mob.GetComponent<monster>().OutExp *  opitionLv);
				// Gold gains half per level, then is scaled by player_getgold percent: Gold 10 at
				// level 4 gives 30, and with 120 percent that becomes 36.
				monster_outgold = (mob.GetComponent<monster>().OutGold + (mob.GetComponent<monster>().OutGold *  opitionLv/2))* player_getgold /100 ;
				monster_gold  = (mob.GetComponent<monster>().Gold + (mob.GetComponent<monster>().Gold *  opitionLv/2))* player_getgold /100;
				Debug.Log(monster_gold);
				monster_dropItem = mob.GetComponent<monster>().DropItem;
                 
				monster_lv = opitionLv;
				monster_exp =  mob.GetComponent<monster>().Exp + (mob.GetComponent<monster>().Exp * opitionLv/2);
				monster_atk = mob.GetComponent<monster>().Atk + (mob.GetComponent<monster>().Atk * opitionLv/5);
				monster_def = mob.GetComponent<monster>().Def + (mob.GetComponent<monster>().Def * opitionLv/5);
			}
						
			GameObject.Find ("mobName").GetComponent<Text>().text = monster_name + " Lv"+ monster_lv;
			GameObject.Find ("mobExp").GetComponent<Text>().text = "撃破時EXP:"+ monster_exp + " / 落下時EXP:" + monster_outexp;
		
		} else {
			if (clear_check_sw == 0) {
	
				// Row MobNum picks the next prefab and its level, so MobNum must stay below the
				// row count while the stage is live.
				mobZone = getMstatus [MobNum, 0];
	
				nowMob = Instantiate (monster [mobZone], new Vector2 (2f, 1f), Quaternion.identity);
	
				GameObject[] mobs ={ nowMob };
				opitionLv = getMstatus [MobNum, 1];
				foreach( var mob in mobs )
				{
					monster_name = mob.GetComponent<monster>().Mob_name;
					monster_hp = mob.GetComponent<monster>().Hp + (mob.GetComponent<monster>().Hp * opitionLv/10);
					monster_mhp = mob.GetComponent<monster>().Mhp + (mob.GetComponent<monster>().Mhp * opitionLv/10);
					monster_outexp = mob.GetComponent<monster>().OutExp + (mob.GetComponent<monster>().OutExp *  opitionLv);
					monster_outgold = (mob.GetComponent<monster>().OutGold + (mob.GetComponent<monster>().OutGold *  opitionLv/2))* player_getgold /100 ;
					monster_gold  = (mob.GetComponent<monster>().Gold + (mob.GetComponent<monster>().Gold *  opitionLv/2))* player_getgold /100;
					Debug.Log(monster_gold);
					monster_dropItem = mob.GetComponent<monster>().DropItem;
					
					monster_lv = opitionLv;
					monster_exp =  mob.GetComponent<monster>().Exp + (mob.GetComponent<monster>().Exp * opitionLv/2);
					monster_atk = mob.GetComponent<monster>().Atk + (mob.GetComponent<monster>().Atk * opitionLv/5);
					monster_def = mob.GetComponent<monster>().Def + (mob.GetComponent<monster>().Def * opitionLv/5);
				}
					
				GameObject.Find ("mobName").GetComponent<Text>().text = monster_name + " Lv"+ monster_lv;
				GameObject.Find ("mobExp").GetComponent<Text>().text = "撃破時EXP:"+ monster_exp + " / 落下時EXP:" + monster_outexp;
			}
		}
	}
}
