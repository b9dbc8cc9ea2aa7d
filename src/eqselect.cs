using UnityEngine;

public class eqselect : MonoBehaviour {

	//装備スロットの番号（0から2）
	public int slotNum;

	//装備スロットを選択した時にその番号を保存
	public void ClickEqSelectBtn(){
		TitleController.selectEqItem = slotNum;
	}
}
