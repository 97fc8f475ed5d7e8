/*
 * Sound on/off button. Start copies SoundManager's current setting into isOn and the sprite. Each
 * Click flips isOn, shows states[0] when on or states[1] when off, and toggles SoundManager's
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {

    public bool isOn = false;
    public Sprite[] states;
    Image img;

	// Use this for initialization
	void Start () {
        img = GetComponent<Image>();
        isOn = SoundManager.Instance.isSoundEnable;
        if (SoundManager.Instance.isSoundEnable)
        {
            img.sprite = states[0];
        }
        else
        {
            img.sprite = states[1];
        }
	}
    public void Click()
    {
        SoundManager.Instance.MakeSwitchSound();

        isOn = !isOn;
        if (isOn)
        {
            img.sprite = states[0];
        }
        else
        {
            img.sprite = states[1];
        }

        SoundManager.Instance.OnOffSound();
    }
}
