using UnityEngine;

public class itemselect : MonoBehaviour {

	//アイテムのID
	public int itemId;
	//アイテムの所持数
	public int itemNum;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//アイテムを選択した時にそのIDを保存し、アイテム情報を開く
	public void ClickItemSelectBtn(){
		//数が0じゃなければ
		if (itemNum > 0) {
			// The static selection is stored before the info view is opened and refreshed.
			TitleController.selectItem = itemId;

			// Find looks up an active object named exactly "TitleController"; if none exists it
			// returns null.
			GameObject.Find ("TitleController").GetComponent<TitleController> ().openItemInfo ();


			GameObject.Find ("TitleController").GetComponent<TitleController> ().itemInfoChange ();
		}
	}
}
