/*
 * Music toggle whose icon shows states[0] when music is on and states[1] when it is off.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour {

    public bool isOn;
    public Sprite[] states;
    private UnityEngine.UI.Image img;

	// Use this for initialization
	void Start () {
        img = GetComponent<UnityEngine.UI.Image>();
        isOn = SoundManager.Instance.isMusicEnable;
        if (SoundManager.Instance.isMusicEnable) {
            img.sprite = states[0];
        } else {
            img.sprite = states[1];
        }
	}

    /// <summary>
    /// Flips its own flag, then tells SoundManager to toggle. The two stay in step only because
    /// Start copied SoundManager's state.
    /// </summary>
    public void Click()
    {
        SoundManager.Instance.MakeSwitchSound();
        isOn = !isOn;
        if (isOn) {
            img.sprite = states[0];
        } else {
            img.sprite = states[1];
        }
        SoundManager.Instance.OnOffMusic();
    }
}
