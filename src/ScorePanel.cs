/*
 * Shows the score as text; each Awake registers the latest panel for DataManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorePanel : MonoBehaviour {

	public static ScorePanel instance;
	public Text scoreTxt;
	
	void Awake()
	{
		instance = this;
	}
	
	public void SetScore(int score)
	{
		scoreTxt.text = score.ToString();
	}
}
