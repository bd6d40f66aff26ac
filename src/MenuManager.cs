/*
 * Runs the menu scene. Start shows the level panel instead of the main menu when the game scene
 * left param_level at 1. It then loads progress from PlayerPrefs and marks each level button as
 * locked, as the next level to play, or with its stored star count. LoadLevel and LoadSurvival
 * write the chosen level and game mode to PlayerPrefs before loading the game scene, where
 * GameManager reads LevelCurrent. Panels are shown and hidden by moving them on screen and far off
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{

    [System.Serializable]
    public struct PlayerData
    {
        public int LevelCurrent;
        public int LevelEnded;
        public int LevelMax;
        public int Score;
        public int GAMEMODE;
    }

    public RectTransform MainMenu;
    public RectTransform LevelMenu;
    public Sprite blocked;
    public Sprite[] star;
    public GameObject[] lvlButton;
    public GameObject textLoading;
    /// <summary>
    /// LevelMax is not read from PlayerPrefs here, so it keeps its inspector value and caps which
    /// levels can be played.
    /// </summary>
    public PlayerData playerInfo;

    void Start()
    {
        HidePanel(LevelMenu);

        if (PlayerPrefs.HasKey("param_level"))
        {
            if (PlayerPrefs.GetInt("param_level") == 1)
            {
                ShowPanel(LevelMenu);
                HidePanel(MainMenu);
                // Resetting the value to 0 means the level panel opens only once per request.
                PlayerPrefs.SetInt("param_level", 0);
            }
        }
        
        LoadPlayerData();
        UpdateStars(lvlButton.Length);
    }

    void LoadPlayerData()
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

        if (PlayerPrefs.HasKey("GAMEMODE"))
        {
            playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
        }
    }

    public void SetGameMode(int a)
    {
        playerInfo.GAMEMODE = a;
    }

    void SavePlayerData()
    {
        PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
        PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
        PlayerPrefs.SetInt("Score", playerInfo.Score);
        PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
    }

    public void ShowPanel(RectTransform panelRect)
    {
        panelRect.anchoredPosition = Vector2.zero;
    }

    public void HidePanel(RectTransform panelRect)
    {
        // Moving the panel 10000 units along X puts it far outside the canvas rather than
        // deactivating it.
        panelRect.anchoredPosition = new Vector2(10000, 0);
    }

    public void LoadLevel(int levelID)
    {
        // A level can be played up to one past the last finished level and no further than
        // LevelMax; for example, with LevelEnded 3 and LevelMax 9, levels up to 4 load and any
        // other ID does nothing.
        if (levelID <= playerInfo.LevelEnded + 1 && levelID <= playerInfo.LevelMax)
        {
            playerInfo.LevelCurrent = levelID;
            SavePlayerData();
            textLoading.GetComponent<Text>().enabled = true;
            Debug.Log("Level " + levelID.ToString() + " loaded");
            Application.LoadLevel("game");
        }
    }

    public void LoadSurvival()
    {
        Debug.Log("SURVIVAL MODE ACTIVATED");
        // Survival uses level index 10 and skips the progress check.
        playerInfo.LevelCurrent = 10;
        SavePlayerData();
        textLoading.GetComponent<Text>().enabled = true;
        Application.LoadLevel("game");
    }

    void UpdateStars(int n)
    {
        int tmp;
        for (int i = 0; i < n; i++)
        {
            // Button i stands for level i + 1, matching the lvl key below; it is locked when past
            // LevelEnded or at or beyond LevelMax, showing star[4] with its label hidden.
            if (i > playerInfo.LevelEnded || playerInfo.LevelMax <= i)
            {
                lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
                lvlButton[i].transform.FindChild("Text").GetComponent<Text>().enabled = false;
                lvlButton[i].GetComponent<Image>().sprite = blocked;
            }
            else if (i == playerInfo.LevelEnded)
            {
                // The button just after the finished levels is the next playable level and shows
                // the zero-star sprite.
                lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
            }
            else
            {
                tmp = 0;
                string key = "lvl" + (i + 1).ToString();
                if (PlayerPrefs.HasKey(key))
                {
                    tmp = PlayerPrefs.GetInt(key);
                }
                // A stored value outside 0..3 leaves the button's sprite unchanged.
                if (tmp >= 0 && tmp < 4)
                {
                    lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[tmp];
                }
            }
        }
    }

    public void OpenGameURL(string sURL) { Application.OpenURL(sURL); }

}
