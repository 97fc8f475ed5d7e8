/*
 * Closes the reward panel with a click sound; GetReward and Hide do the same thing and grant
 * nothing themselves.
 */
using UnityEngine;

public class ReceiveRewardPanel : MonoBehaviour {
    public int rewardValue;

    public void GetReward()
    {
        SoundManager.Instance.MakeClickSound();
        this.gameObject.SetActive(false);
    }

    public void Hide()
    {
        SoundManager.Instance.MakeClickSound();
        this.gameObject.SetActive(false);
    }
}
