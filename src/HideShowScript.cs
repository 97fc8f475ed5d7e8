/*
 * Switches its own GameObject off or on; OnEnable does nothing.
 */
using UnityEngine;

public class HideShowScript : MonoBehaviour {
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
