using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The button that shows a rewarded ad. rewardType 0 gives shop money, 1 gives XP in the game.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour
{
    public int rewardType;
    public GameObject showReward;
    public GameObject loading;

    public void ShowRewardAd()
    {
        loading.SetActive(true);
        GetComponent<Button>().interactable = false;

        GameObject go = (GameObject)Instantiate(showReward);
        go.GetComponent<GBNHZshowReward>().btn = gameObject;
        go.GetComponent<GBNHZshowReward>().rewardType = rewardType;
    }

    public void EndLoading()
    {
        loading.SetActive(false);
        GetComponent<Button>().interactable = true;
    }
}
