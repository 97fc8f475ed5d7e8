/*
 * Runs a one-time rate-for-coins offer using a launch counter stored in PlayerPrefs under "rate".
 * Each Start raises the counter until it reaches 3, and then shows the offer button. Clicking the
 * button opens the demand panel. Rating sets the counter to 4, so the offer never comes back, and
 * the OK button pays 500 coins.
 */
using UnityEngine;

public class BonusCoinScript : MonoBehaviour {
    
    public GameObject getBonusCoinButton;
    public GameObject demandPanel;
    public GameObject getBonusCoinPanel;
    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefs.HasKey("rate"))
        {
            PlayerPrefs.SetInt("rate", 0);
            PlayerPrefs.Save();
        }

        int rateCount = PlayerPrefs.GetInt("rate");
        // Trace from a fresh install: the first three launches store 1, 2 and 3, and the fourth
        // launch reads 3 and shows the button. A stored 4 matches neither branch.
        if (rateCount  <= 2)
        {
            rateCount++;
            PlayerPrefs.SetInt("rate", rateCount);
        }
        else if (rateCount == 3)
        {
            getBonusCoinButton.SetActive(true);
        }
    }

    public void GetBonusCoinButtonClick()
    {
        SoundManager.Instance.MakeClickSound();
        demandPanel.SetActive(true);
        getBonusCoinButton.SetActive(false);
    }

    public void RateButtonClick()
    {
        SoundManager.Instance.MakeClickSound();
        PlayerPrefs.SetInt("rate", 4);
        PlayerPrefs.Save();
        getBonusCoinButton.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elbetor.animewar");
        demandPanel.SetActive(false);
        getBonusCoinPanel.SetActive(true);
    }

    public void OKButonClick()
    {
        SoundManager.Instance.MakeUnlockSound();
        // The payout is made only here, after RateButtonClick has opened the store page and shown
        // this panel.
        CoinManager.Instance.AddRewardCoin(500);
        getBonusCoinPanel.SetActive(false);
    }
}
