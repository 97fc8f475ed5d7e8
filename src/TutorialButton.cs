/*
 * Plays a click and opens the tutorial panel when the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialButton : MonoBehaviour {

    public GameObject tutorialPanel;

    public void ShowTutorial()
    {
        SoundManager.Instance.MakeClickSound();
        tutorialPanel.SetActive(true);
    }
}
