/*
 * Two-state image button. Each Click plays the click sound, flips isOn, and shows states[0] when
 * on or states[1] when off. Until the first Click, the image keeps the sprite it had in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TogleButton : MonoBehaviour {

    public Sprite[] states;
    Image img;
    public bool isOn = true;
    
	// Use this for initialization
	void Start () {
        img = GetComponent<Image>();
	}

    public void Click()
    {
        SoundManager.Instance.MakeClickSound();
        isOn = !isOn;
        if (isOn)
        {
            img.sprite = states[0];
        }
        else
        {
            img.sprite = states[1];
        }
    }

}
