/*
 * Displays TitleController's gold in the "money" text at start; click handlers reload the gacha
 * scene or return to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class Gacha : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {

        GameObject.Find("money").GetComponent<Text>().text = " " + TitleController.player_gold;


    }

    public void ReturnTitleClick()
    {

        Application.LoadLevel("title");
        // A static field, so the value outlasts the scene change.
        TitleController.game_return_sw = 1;
    }

    public void ReturnGachaClick()
    {

        Application.LoadLevel("gacha");

    }

}
