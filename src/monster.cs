using UnityEngine;

//敵それぞれの状態
public class monster : MonoBehaviour {

	//敵の体力
	public int Hp;
	/// <summary>
	/// Hp is the current health and Mhp its maximum, kept as separate fields.
	/// </summary>
	public int Mhp;

	//敵のレベル
	public int Lv;

	//敵の所持金
	public int Gold;

	//敵の参加経験値
	public int Exp;
	//撃破で入る経験値
	public int OutExp;

	//撃破で手に入る金額
	public int OutGold;
	//敵の攻撃力、防御力
	public int Atk;
	public int Def;

	//敵の撃破でランダムで付与するアイテム
	public int DropItem;

	//敵の種族名
	public string Mob_name;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
