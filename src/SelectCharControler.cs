/*
 * Holds character-selection references and a shared character id, which Start sets to 1, replacing
 * its initial 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCharControler : MonoBehaviour {

    public Button[] buttons;
	// Use this for initialization
	void Start () {
        currentCharId = 1;
	}

    public static int currentCharId = 0;

    public Image charIcon;
    public Sprite[] chars;
}
