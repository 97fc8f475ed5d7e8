/*
 * Drives one game session through the shared GameStateManager: Awake subscribes to its
 * state-change event and starts in Playing. Each transition toggles panels, ads and
 * Time.timeScale, and game over saves the score, updates the high score and submits it. Pause,
 * Resume and the delayed GameOver coroutine only request state changes and let the handler do the
 * work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum GameState
{
	MainMenu,
	Playing, 
	Paused, 
	GameOver
}

public class GameController : MonoBehaviour {

	public float delayGameOver;
	public GameObject gameOverPanel;
	public GameObject pausePanel;
	public GameStateManager GSM;
	public static GameController Instance;
	public GameObject UICoin;

	void Awake()
	{
		Instance = this;
		GSM = GameStateManager.Instance();
		GSM.OnStateChange += ProcessWhenGameStateChange;
		GSM.SetGameState(GameState.Playing);

	}

	void Update()
	{
		// Runs every frame while playing, so the banner stays hidden even if something shows it.
		if (GSM.gameState == GameState.Playing)
		{
			AdmobManager.Instance.HideBanner();
		}
	}

	private void ProcessWhenGameStateChange()
	{
		Debug.Log("Gamestate change from " + GSM.lastGameState + " to " + GSM.gameState);
		GameState lastState = GSM.lastGameState;
		switch (GSM.gameState)
		{
		case GameState.GameOver:
			if (gameOverPanel == null)
			{
				Debug.Log("Game over panel Null???");
			}
			else
			{
				if (UICoin != null)
				{
					UICoin.SetActive(false);
				}
				AdmobManager.Instance.ShowBanner();
				AdmobManager.Instance.CheckTimeToShowFullBanner();
				Time.timeScale = 0;
				// Order matters: the score is saved and compared by SetHighScore before ResetScore
				// clears it.
				DataManager.Instance.SaveScore();
				DataManager.Instance.SetHighScore();
				DataManager.Instance.ResetScore();
				GameService.Instance.SubmitScore();
				gameOverPanel.SetActive(true);
			}
			break;
		case GameState.Paused:
			if (pausePanel == null)
			{
				Debug.Log("Pause panel null roi ??");
			}
			else
			{
				pausePanel.SetActive(true);
				AdmobManager.Instance.ShowBanner();
				Time.timeScale = 0;
			}
			break;
		case GameState.Playing:
			Time.timeScale = 1;
			// The pause panel and banner are undone only when returning from Paused, not on the
			// first switch made in Awake.
			if (lastState == GameState.Paused)
			{
				if (pausePanel != null)
				{
					pausePanel.SetActive(false);
				}
				AdmobManager.Instance.HideBanner();
			}
			break;
		case GameState.MainMenu:
			break;
		}
	}

	public IEnumerator GameOver()
	{
		// WaitForSeconds uses scaled time, so this never finishes while Time.timeScale is 0.
		yield return new WaitForSeconds(delayGameOver);
		GSM.SetGameState(GameState.GameOver);
	}

	public void Pause()
	{
		GSM.SetGameState(GameState.Paused);
	}

	public void Resume()
	{
		GSM.SetGameState(GameState.Playing);
	}

	public void Quit()
	{
		AdmobManager.Instance.CheckTimeToShowFullBanner();
		Application.LoadLevel(0);
	}
}
