/*
 * Tells the game controller to swap the monster object when something tagged "monster" enters.
 */
using UnityEngine;
public class destroyMonster : MonoBehaviour
{
	public gamecontroller gcScript;

	//手が敵に当たった時の処理
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "monster")
		{
			gcScript.changeMonsterObj("touchObj");
		}
	}
}
