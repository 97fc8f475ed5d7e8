using UnityEngine;

public class Popup : MonoBehaviour {

    public static Popup instance;
	// Use this for initialization
	void Start () {
        // The instance is assigned in Start, so callers during Awake see null.
        instance = this;
	}

    public void Show()
    {
    }
}
