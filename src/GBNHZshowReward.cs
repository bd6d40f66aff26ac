/*
 * Loads and shows a Heyzap rewarded ad within a short real-time window, then destroys itself.
 * Awake fetches an ad and starts a 3.5 s countdown. Start registers a listener that pauses the
 * game on show; on hide it resumes the game and grants 500 money or 500 XP depending on
 * rewardType. Update polls during the last 2 s and calls EndLoading on btn when the ad shows or
 * time runs out.
 */
using UnityEngine;

public class GBNHZshowReward : MonoBehaviour
{
    public GameObject btn;
    public int rewardType;    
    bool isPause = false;
    float t;
    

    bool showOnEnable = true;

    float loadtime = 3.5f;
    float updatetime = 10000f;

    void Awake()
    {
        loadtime = 3.5f;
        updatetime = 10000f;
        ShowReward();
    }

    void Start()
    {
        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {

            if (adState.Equals("show")) PauseOn();

            if (adState.Equals("hide"))
            {
                PauseOff();
                // The reward is granted on any hide, and rewardType values other than 0 or 1 grant
                // nothing.
                if (rewardType == 0)
                {
                    GameObject.Find("Main Camera").GetComponent<MenuController>().money += 500;
                }
                else if (rewardType == 1)
                {
                    GameObject.Find("GameManager").GetComponent<GameManager>().playerInfo.XP += 500;
                }
            }

            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {             
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
        };
        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
    }


    void PauseOn()
    {
        // As in the interstitial flow, isPause keeps a game that was already paused paused after
        // the ad hides.
        if (Time.timeScale == 0) isPause = true;
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    void PauseOff()
    {
        Time.timeScale = 1;
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        AudioListener.volume = 1;
    }

    public void ShowReward()
    {
        t = loadtime;
        Heyzap.HZIncentivizedAd.Fetch();
    }

    void Update()
    {

        t -= Time.unscaledDeltaTime;
        // Availability is checked only below 2 s, so with the 3.5 s load time polling starts after
        // 1.5 s of real time.
        if (t < 2f) {

            if (t<0)
            {
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(this.gameObject);
            }

            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                t = updatetime;
                Heyzap.HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(this.gameObject);                
            }
        }

    }
}
