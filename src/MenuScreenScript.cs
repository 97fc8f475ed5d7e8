/*
 * Provides the menu buttons for starting a run, the leaderboard and rating, plus a network-failure
 * popup; GameService calls back through the static instance to show that popup.
 */
using UnityEngine;

public class MenuScreenScript : MonoBehaviour {

    public static MenuScreenScript instance;
    public GameObject stateNetwordPopup;

    public MenuScreenScript()
    {

    }

	// Use this for initialization
	void Start () {
        // instance is set only in Start, so it stays null until this object has started.
        instance = this;
	}

	public void StartGame()
	{  
            if (CharacterSystem.instance.CanPlay())
            {
				// The scene index is one above the character id: id 0 loads scene 1, and id 2
				// loads scene 3. The chosen id is saved to DataScript after the load is requested.
				Application.LoadLevel(CharacterSystem.currentId+1);
                DataScript.Instance.SetCurrentId(CharacterSystem.currentId);
                SoundManager.Instance.MakeUnlockSound();
            }
            else
            {
                SoundManager.Instance.MakeClickSound();
            }
	}

    public void ShowLeaderBoard()
    {
        if (GameService.Instance.HasConnected())
        {
            // Submits before showing, so the board includes the current best score.
            GameService.Instance.SubmitScore();
            GameService.Instance.ShowLeaderBoard();
        }
        else
        {
            // ManualConnect checks reachability, off the main thread, before connecting.
            GameService.Instance.ManualConnect();
        }
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elbetor.animewar");
    }

    public void HideStateNetworkPopup()
    {
        stateNetwordPopup.SetActive(false);
    }

    public void ShowStateNetworkPopup()
    {
        stateNetwordPopup.SetActive(true);
    }
}
