/*
 * Shows an animated entry button that can be clicked only while DailyRewardController reports an
 * open claim. Clicking it opens the reward scroll and disables the button. It reads
 * DailyRewardController.instance in Start, so it depends on that controller's Awake having run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardButton : MonoBehaviour {

    public GameObject scrollDailyRewardPanel;
    
    private int rewardValue = 100;

	// Use this for initialization
	void Start () {
	    if (DailyRewardController.instance.CanGetReward())
        {
            GetComponent<Button>().interactable = true;
        }
        else
        {
            GetComponent<Button>().interactable = false;
            GetComponent<Animator>().enabled = false;
        }
	}
	

    public void GetReward()
    {
        scrollDailyRewardPanel.SetActive(true);
        GetComponent<Button>().interactable = false;
        GetComponent<Animator>().enabled = false;
        SoundManager.Instance.MakeClickSound();
    }
}
