using UnityEngine;

//プレイヤーの位置
public class Player : MonoBehaviour {

	//ステージ開始時の位置
	private Vector3 startPosition;

	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}

	//プレイヤーをステージ開始時の位置に戻す
	public void player_position_reset(){
		transform.position = startPosition;
	}
}
