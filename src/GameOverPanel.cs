/*
 * Fills in the score and best score each time the panel is enabled, and shows the leaderboard
 * button only while the game service is connected. Its buttons restart the scene, share or open
 * the store page, or quit through GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour {

    public Text txtScore;
    public Text txtHiScore;
    public GameObject leaderBoardBtn;

	void OnEnable () {


        txtScore.text = DataManager.Instance.GetScore() + "";
        txtHiScore.text = DataManager.Instance.GetHiScore() + "";

        leaderBoardBtn.SetActive(GameService.Instance.HasConnected());
	}

    public void Replay()
    {
        // timeScale is global and survives a scene load, so it is reset to 1 first; otherwise the
        // reloaded level would run at whatever value was set while paused.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Share()
    {
        SoundManager.Instance.MakeClickSound();
        UM_ShareUtility.FacebookShare("https://play.google.com/store/apps/details?id=com.elbetor.animewar");
    }

    public void Rate()
    {
        SoundManager.Instance.MakeClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elbetor.animewar");
    }

    public void Quit()
    {
        SoundManager.Instance.MakeClickSound();
        GameController.Instance.Quit();
    }
}
