/*
 * Leaderboard button: when the game service is connected, it submits the score and opens the
 * board; otherwise it asks the service to connect.
 */
using UnityEngine;

public class LeaderBoardButton : MonoBehaviour {

    public static LeaderBoardButton instance;

	// Use this for initialization
	void Start () {
        instance = this;
	}

    public void Click()
    {
        if (GameService.Instance.HasConnected())
        {
            GameService.Instance.SubmitScore();
            GameService.Instance.ShowLeaderBoard();
        }
        else
        {
            GameService.Instance.ManualConnect();
        }
    }
}
