/*
 * Tracks the current score in memory and persists the last and highest scores in PlayerPrefs as a
 * persistent singleton.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

	public static DataManager Instance;
	public int currentScore;
	public int highScore;

	void Awake()
	{
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (this != Instance) 
		{
			Destroy(this.gameObject);
		}
	}

	void Start()
	{
		currentScore = 0;
		if (ScorePanel.instance != null)
		{
			ScorePanel.instance.SetScore(currentScore);
		}

		if (!PlayerPrefs.HasKey("HiScore"))
		{
			PlayerPrefs.SetInt("HiScore", 0);
		}

		PlayerPrefs.Save();

		highScore = PlayerPrefs.GetInt("HiScore");
	}

	public void AddScore()
	{
		currentScore += 1;
		// Unlike Start, this assumes a ScorePanel has registered itself.
		ScorePanel.instance.SetScore(currentScore);
	}

	public void ResetScore()
	{
		// Clears only the in-memory score, so SaveScore must run before this to keep it.
		currentScore = 0;
	}

	public void SetHighScore()
	{
		// Keeps the larger value and saves it: current 12 over high 9 saves 12, and current 5
		// leaves 9.
		highScore = currentScore > highScore ? currentScore : highScore;
		SaveHiScore(highScore);
	}

	public int GetHiScore()
	{
		return PlayerPrefs.GetInt("HiScore");
	}

	public void SaveScore()
	{
		PlayerPrefs.SetInt("Score", currentScore);
		PlayerPrefs.Save();
	}

	public int GetScore()
	{
		return PlayerPrefs.GetInt("Score");
	}

	public void SaveHiScore(int hi)
	{
		PlayerPrefs.SetInt("HiScore", hi);
		PlayerPrefs.Save();
	}
}
