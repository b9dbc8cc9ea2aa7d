/*
 * Fills the stage detail labels from this stage's settings when clicked and records the choice in
 * TitleController's static state.
 */
using UnityEngine;
using UnityEngine.UI;

public class stageBox : MonoBehaviour {

	public int stageNum;
	public string stageName;
	public string stageText;
	public int MobNum;
	public GameObject ViewImg;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each label is found by scene object name on every click, so those objects must exist in the
	/// scene.
	/// </summary>
	public void ClickBtn(){
		GameObject.Find ("StageNum").GetComponent<Text>().text = "Stage " + stageNum;
		GameObject.Find ("StageText").GetComponent<Text>().text = stageText;
		GameObject.Find ("StageName").GetComponent<Text>().text = stageName;
		GameObject.Find ("MonsterNum").GetComponent<Text>().text = "モンスターのかず " + MobNum + "たい";

		Debug.Log (TitleController.stageScore [stageNum]);
		// A stored score of zero is shown as no clear time; otherwise N2 turns 83.456 into 83.46.
		if (TitleController.stageScore [stageNum] == 0) {
			GameObject.Find ("clearTime").GetComponent<Text> ().text = "クリアタイム --.--";
		} else {
			GameObject.Find ("clearTime").GetComponent<Text> ().text = "クリアタイム " + TitleController.stageScore [stageNum].ToString ("N2");
		}


		TitleController.stageSelect = stageNum;
		Debug.Log (TitleController.stageSelect);

	}



}
