/*
 * Provides the pause menu buttons: Resume hands control back to GameController, and Quit clears
 * the current score before leaving.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {

    public void Resume()
    {
        SoundManager.Instance.MakeClickSound();
        GameController.Instance.Resume();
    }

    public void Quit()
    {
        SoundManager.Instance.MakeClickSound();
        DataManager.Instance.ResetScore();
        GameController.Instance.Quit();
    }
}
