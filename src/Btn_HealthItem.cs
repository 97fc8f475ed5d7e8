/*
 * Handles the button press by finding the Player-tagged object at Start and using its HealthItem.
 */
using UnityEngine;

public class Btn_HealthItem : MonoBehaviour {
    private HealthItem healthItem;

	// Use this for initialization
	void Start () {
        healthItem = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthItem>();
	}

    public void Use()
    {
        healthItem.UseItem();
    }
}
