/*
 * Holds one item's stats and builds two display strings from them when it is constructed. The
 * constructor copies its arguments into the properties, then appends a signed token for each
 * nonzero stat, and finally text chosen by etcID. Iinfo and status get the same text, except that
 * for etcID 1 to 6 only status gets a leading space. The strings are built once, so changing a
 * property later leaves them as they were.
 */
using UnityEngine;

public class Item {

	//表示用の情報文字列
	public string Iinfo;
	//表示用のステータス文字列
	public string status;

	/// <summary>
	/// Gi is assigned to id and Go to order, even though Go comes first in the parameter list;
	/// Gsyugyo also comes before Ggold, so callers must follow this exact order. Both strings start
	/// as null, and += on null concatenates as if it were empty, so an item with all stats zero and
	/// an unlisted etcID keeps both strings null.
	/// </summary>
	public Item(string Gn,int Go,int Gi,int Gicon,int Gmhp,int Ghp,int Gatk,int Gdef,int Gtime,int Glifeup,int Gpush,int Gsyugyo,int Ggold,int GetcID,int Ggr,string Gr,string Getc){

		name = Gn;
		id = Gi;
		order = Go;
		icon = Gicon;
		mhp = Gmhp;
		hp = Ghp;
		atk = Gatk;
		def = Gdef;
		time = Gtime;
		lifeup = Glifeup;
		push = Gpush;
		gold = Ggold;
		syugyo = Gsyugyo;
		etcID = GetcID;
		gachaRare = Ggr;
		rare = Gr;
		etc = Getc;

		//パラメーター変更を表示用の文字列で代入
		if (atk != 0) {
			// Positive values need an explicit "+", while negative ints already print their "-":
			// atk 5 gives " ATK+5" and atk -3 gives " ATK-3".
			if (atk > 0) {
				Iinfo += " ATK+" + atk;
				status += " ATK+" + atk;
			} else {
				Iinfo += " ATK" + atk;
				status += " ATK" + atk;
			}
		}
		
		
		if (def != 0) {
			if (def > 0) {
				Iinfo += " DEF+" + def;
				status += " DEF+" + def;
			} else {
				Iinfo += " DEF" + def;
				status += " DEF" + def;
			}
		}
		
		if (mhp != 0){
			if(mhp > 0){
				Iinfo += " MHP+" + mhp;
				status += " MHP+" + mhp;
			}else{
				Iinfo += " MHP" + mhp;
				status += " MHP" + mhp;
			}
		}
		
		if (time != 0) {
			if (time > 0) {
				Iinfo += " Time+" + time;
				status += " Time+" + time;
			} else {
				Iinfo += " Time" + time;
				status += " Time" + time;
			}
		}
		
		if (syugyo != 0) {
			if (syugyo > 0) {
				// syugyo is shown scaled by ten as a percentage, so syugyo 2 appears as "
				// 修行消費HP+20%".
				Iinfo += " 修行消費HP+" + (syugyo * 10) + "%";
				status += " 修行消費HP+" + (syugyo * 10) + "%";
			} else {
				Iinfo += " 修行消費HP" + (syugyo * 10) + "%";
				status += " 修行消費HP" + (syugyo * 10) + "%";
			}
		}
		
		if (push != 0) {
			if (push > 0) {
				// push is a float, so float formatting is used here; a whole value such as 2
				// prints as "2".
				Iinfo += " 移動力+" + push;
				status += " 移動力+" + push;
			} else {
				Iinfo += " 移動力" + push;
				status += " 移動力" + push;
			}
		}

		if (lifeup != 0) {
			if (lifeup > 0) {
				Iinfo += " 祈る回復力+" + lifeup + "%";
				status += " 祈る回復力+" + lifeup + "%";
			} else {
				Iinfo += " 祈る回復力" + lifeup + "%";
				status += " 祈る回復力" + lifeup + "%";
			}
		}

		// Any etcID not listed here, including 0, adds no extra text.
		switch (etcID) {
		case 1:
			Iinfo += "LvUP時ATK+2";
			status += " LvUP時ATK+2";
			break;
		case 2:
			Iinfo += "LvUP時ATK+1";
			status += " LvUP時ATK+1";
			break;

		case 3:
			Iinfo += "LvUP時DEF+1";
			status += " LvUP時DEF+1";
			break;

		case 4:
			Iinfo += "LvUP時ALL+2";
			status += " LvUP時ALL+2";
			break;

		case 5:
			Iinfo += "LvUP時HP-5/LvUP時ATK-1/LvUP時DEF+2";
			status += " LvUP時HP-5/LvUP時ATK-1/LvUP時DEF+2";
			break;

		case 6:
			Iinfo += "LvUP時HP-5/LvUP時ATK+2/LvUP時DEF-1";
			status += " LvUP時HP-5/LvUP時ATK+2/LvUP時DEF-1";
			break;

		case 7:
			Iinfo += "獲得金額 +20%";
			status += "獲得金額 +20%";
			break;

		case 8:
			Iinfo += "獲得金額 +50%";
			status += "獲得金額 +50%";
			break;

		case 9:
			Iinfo += "回避率 +10%";
			status += "回避率 +10%";
			break;
			
		case 10:
			Iinfo += "回避率 +15%";
			status += "回避率 +15%";
			break;

		case 11:
			Iinfo += "敵即死率 +5%";
			status += "敵即死率 +5%";
			break;

		case 12:
			Iinfo += "LvUP時ATK+4 LvUP時DEF-2 LvUP時HP-1";
			status += "LvUP時ATK+4 LvUP時DEF-2 LvUP時HP-1";
			break;
			
		case 13:
			Iinfo += "ダメージ50%UP 命中率50%減";
			status += "ダメージ50%UP 命中率50%減";
			break;
		
		case 14:
			Iinfo += "ダメージ10%UP";
			status += "ダメージ10%UP";
			break;

		case 15:
			Iinfo += "LvUP時ATK+3";
			status += "LvUP時ATK+3";
			break;

		case 16:
			Iinfo += "LvUP時ATK+3  LvUP時DEF-1 LvUP時HP+5";
			status += "LvUP時ATK+3  LvUP時DEF-1 LvUP時HP+5";
			break;

		case 17:
			Iinfo += "命中率15%減";
			status += "命中率15%減";
			break;
		}
	}
	
	//アイテムID
	public int id { get; set; }
	//リストでの番号
	public int order { get; set; }

	//icon番号
	public int icon{ get; set; }
	//アイテム名
	public string name{ get; set; }
	//パラメーター関係
	//体力
	public int mhp{ get; set; }
	/// <summary>
	/// hp is stored, but it never appears in either display string.
	/// </summary>
	public int hp{ get; set; }
	//攻撃力
	public int atk{ get; set; }
	//防御力
	public int def{ get; set; }
	//移動時間
	public int time{ get; set; }
	//被死回避所持時回復力
	public int lifeup{ get; set; }
	//移動力上昇
	public float push{ get; set; }
	//値段
	public int gold{ get; set; }
	//修行時消費HP
	public int syugyo { get; set; }
	//その他の効果番号
	public int etcID { get; set; }
	//ガチャでの出現時のレアパラメーター
	public int gachaRare{ get; set; }
	//文字名の色
	public string rare{ get; set; }
	//その他の効果テキストのみ
	public string etc{ get; set; }
}
