/*
 * Holds the game state and the saved player progress. Start loads values from PlayerPrefs and
 * switches to Play. ChangeState, Win and Lose set gameState and freeze or resume time through
 * Time.timeScale, and the scene loaders save progress before loading the game or menu scene. Win
 * also counts wins toward calling ShowNow on GBNHZshow and records the best star count for each
 * level. Update runs a repeating timer that keeps a bubble effect on during its last 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public enum GameState {Play, Pause, Win, Lose};

    [System.Serializable]
    public struct PlayerData
    {
        public int LevelCurrent;
        public int LevelEnded;
        public int LevelMax;
        public int Score;
        public int Star;
        public int XP;
        public int PLEVEL;
        public int PHEALTH;
        public int PENERGY;
        public int PFOOD;
        public int GAMEMODE;
    }

    public GameObject screenGame;
    public GameObject screenPause;
    public GameObject screenWin;
    public GameObject screenLose;
    public int ADSCount;
    /// <summary>
    /// Other scripts test this before acting, so any state other than Play stops the bots, shooters
    /// and red fade.
    /// </summary>
    public GameState gameState;
    public GameObject PL;
    public Vector2 JoyPos;
    public PlayerData playerInfo;
    public Sprite[] star;
    public float TimerBubles;
    public float TimerBublesMax;
    public GameObject BublesPartical;

    void Start()
    {
        LoadPlayerData();
        ChangeState("Play");
    }

    public void SetJoy( Vector2 v)
    {
        JoyPos = v;
    }

    void Update()
    {
        // Unscaled time keeps this timer running while paused or after a win or loss, when
        // timeScale is 0.
        TimerBubles -= Time.unscaledDeltaTime;

        // Example: with TimerBublesMax 60, the effect is off for 50 seconds and on for the last
        // 10, after which the timer restarts.
        if ( TimerBubles <= 10)
        {
            BublesPartical.SetActive(true);

            if (TimerBubles <= 0)
            {
                TimerBubles = TimerBublesMax;
            }
        }
        else
        {
            BublesPartical.SetActive(false);
        }

    }

    /// <summary>
    /// Takes the state as a string; an unknown name only logs a warning and keeps the current
    /// state.
    /// </summary>
    public void ChangeState(string state)
    {
        Debug.Log("Switch game state to " + state);
        switch(state)
        {
            case "Play":
                gameState = GameState.Play;
                Time.timeScale = 1;
                break;
            case "Pause":
                gameState = GameState.Pause;
                Time.timeScale = 0;
                break;
            case "Win":
                gameState = GameState.Win;
                Time.timeScale = 0;
                break;
            case "Lose":
                gameState = GameState.Lose;
                Time.timeScale = 0;
                break;
            default:
                Debug.LogWarning("STATE NOT FOUND!");
                break;
        }
    }

    public void LevelRestart()
    {
        SavePlayerData();
        Time.timeScale = 1;
        Application.LoadLevel("game");
    }

    public void LevelNext()
    {
        SavePlayerData();
        // Saving after the increment makes the stored LevelCurrent point to the next level when
        // the game scene reloads.
        playerInfo.LevelCurrent++;
        SavePlayerData();
        Time.timeScale = 1;
        Application.LoadLevel("game");
    }

    public void LoadMenu()
    {
        // param_level tells the menu scene which panel to open: 1 for the level list and 0 for the
        // main menu.
        PlayerPrefs.SetInt("param_level", 0);
        SavePlayerData();
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }

    public void LoadMenulLevel()
    {
        PlayerPrefs.SetInt("param_level", 1);
        SavePlayerData();
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }

    public void Lose()
    {
        gameState = GameState.Lose;
        Time.timeScale = 0;

        Debug.Log("Lose");

        screenGame.SetActive(false);
        screenLose.SetActive(true);

        GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
    }

    public void Win()
    {
        // Every win is given 3 stars, and the clamp below keeps the star sprite index in range.
        playerInfo.Star = 3; 

        GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventStr("User Win");

        ADSCount++;
        PlayerPrefs.SetInt("ADSCOUNT", ADSCount);
        // ShowNow is called on every second win, and the counter is stored so it carries across
        // scenes.
        if (ADSCount >= 2)
        {
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            ADSCount = 0;
            PlayerPrefs.SetInt("ADSCOUNT", ADSCount);
        }

        gameState = GameState.Win;
        Time.timeScale = 0;

        Debug.Log("Win " + playerInfo.Star.ToString() + " stars");

        screenGame.SetActive(false);
        screenWin.SetActive(true);

        playerInfo.Star = Mathf.Clamp(playerInfo.Star, 0, 3);
        SetLevelStar(playerInfo.Star);

        // LevelEnded only grows, so replaying an earlier level never lowers progress; it reaches
        // PlayerPrefs when a later scene load calls SavePlayerData.
        if (playerInfo.LevelCurrent > playerInfo.LevelEnded)
        {
            playerInfo.LevelEnded = playerInfo.LevelCurrent;
        }

        screenWin.transform.Find("Image").GetComponent<Image>().sprite = star[playerInfo.Star];
    }

    public void LoadPlayerData()
    {
        if (PlayerPrefs.HasKey("LevelCurrent"))
        {
            playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
        }

        if (PlayerPrefs.HasKey("LevelEnded"))
        {
            playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
        }

        if (PlayerPrefs.HasKey("Score"))
        {
            playerInfo.Score = PlayerPrefs.GetInt("Score");
        }

        if (PlayerPrefs.HasKey("XP"))
        {
            playerInfo.XP = PlayerPrefs.GetInt("XP");
        }
        else
        {
            playerInfo.XP = 0;
        }

        if (PlayerPrefs.HasKey("PLEVEL"))
        {
            playerInfo.PLEVEL = PlayerPrefs.GetInt("PLEVEL");
        }
        else
        {
            playerInfo.PLEVEL = 1;
        }

        // GetInt returns 0 for a missing key, so the counter starts at zero on a first run.
        ADSCount = PlayerPrefs.GetInt("ADSCOUNT");
    }

    void SavePlayerData()
    {
        PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
        PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
        PlayerPrefs.SetInt("Score", playerInfo.Score);
        // Saving also raises health, energy and food in playerInfo to floors of 50, 75 and 50.
        if (playerInfo.PHEALTH < 50) playerInfo.PHEALTH = 50;
        PlayerPrefs.SetInt("PHEALTH", playerInfo.PHEALTH);
        if (playerInfo.PENERGY < 75) playerInfo.PENERGY = 75;
        PlayerPrefs.SetInt("PENERGY", playerInfo.PENERGY);
        if (playerInfo.PFOOD < 50) playerInfo.PFOOD = 50;
        PlayerPrefs.SetInt("XP", playerInfo.XP);
        PlayerPrefs.SetInt("PLEVEL", playerInfo.PLEVEL);
        Debug.Log("L" + playerInfo.PLEVEL + " XP" + playerInfo.XP + "  H" + playerInfo.PHEALTH + " E" + playerInfo.PENERGY + " F" + playerInfo.PFOOD);
    }

    /// <summary>
    /// Returns the stars stored for the current level, or 0 when none are stored.
    /// </summary>
    int GetLevelStar()
    {
        int ret = 0;
        string key = "lvl" + playerInfo.LevelCurrent.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            ret = PlayerPrefs.GetInt(key);
        }
        return ret;
    }

    /// <summary>
    /// Writes the stars under lvl plus the current level number only when none are stored or the
    /// new count is higher; for example, 2 stored and 3 earned writes 3, while 3 stored and 2
    /// earned keeps 3.
    /// </summary>
    void SetLevelStar(int stars)
    {
        int tmp = 0;
        string key = "lvl" + playerInfo.LevelCurrent.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            tmp = PlayerPrefs.GetInt(key);
            if (tmp < stars)
            {
                PlayerPrefs.SetInt(key, stars);
                Debug.Log("saved stars: "); Debug.Log(stars);
            }
        }
        else
        {
            PlayerPrefs.SetInt(key, stars);
            Debug.Log("saved stars: "); Debug.Log(stars);
        }

    }

    public void OpenGameURL(string sURL) { Application.OpenURL(sURL); }

}
