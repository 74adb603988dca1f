/*
 * Shows the reward popup with an amount and adds that amount to the coins PlayerPrefs int;
 * instance holds the last manager to awaken.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardUIManager : MonoBehaviour {
    public static RewardUIManager instance;
    public GameObject rewardUI;
    public Text rewardValue;

    void Awake()
    {
        instance = this;
    }

    public void ShowRewardUI(int reward)
    {
        rewardUI.SetActive(true);
        rewardValue.text = reward.ToString();
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + reward);
    }
}
