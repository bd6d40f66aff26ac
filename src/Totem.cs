/*
 * Sells the player another life for XP. OnEnable sets the price and records the player's position
 * and rotation, and Update shows the XP and the price. StartNewLife, if there is enough XP, takes
 * the price, restores full health, resumes Play at normal time, swaps the lose screen for the game
 * screen and puts the player back where it stood when the totem was enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Totem : MonoBehaviour {

    public int totemCost;

    private GameManager gm;
    private Quaternion q;
    private Vector3 v;
	// Use this for initialization
	void Awake () 
	{
        gm = FindObjectOfType<GameManager>();
	}

    public Text textScores;
    public Text textTotemCost;

    public void StartNewLife()
    {
        if (gm.playerInfo.XP >= totemCost )
        {
            gm.playerInfo.XP -= totemCost;

            gm.gameState = GameManager.GameState.Play;
            Time.timeScale = 1;

            Debug.Log("New Life");

            FindObjectOfType<PlayerController>().healthCurrent = FindObjectOfType<PlayerController>().healthMax;

            gm.screenGame.SetActive(true);
            gm.screenLose.SetActive(false);
            GameObject.Find("soundWin").GetComponent<AudioSource>().mute = false;

            gm.PL.transform.position = v;
            gm.PL.transform.rotation = q;
        }
    }

    void OnEnable()
    {
        // The price is the XP's whole hundreds plus 5, times 100; for example, 340 XP gives (3 +
        // 5) * 100 = 800.
        totemCost = ((int)(gm.playerInfo.XP / 100)+5 )*100;

        v = gm.PL.transform.position;
        q = gm.PL.transform.rotation;
    }
    // Update is called once per frame
	void Update () {
        textScores.text = gm.playerInfo.XP.ToString();
        textTotemCost.text = totemCost.ToString();
	}
}
