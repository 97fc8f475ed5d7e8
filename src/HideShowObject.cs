/*
 * Switches its own GameObject off or on through two public methods.
 */
using UnityEngine;

public class HideShowObject : MonoBehaviour {

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
