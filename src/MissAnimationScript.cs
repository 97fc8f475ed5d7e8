/*
 * Deactivates its object and resets its scale, with z becoming 0 from the Vector2.
 */
using UnityEngine;

public class MissAnimationScript : MonoBehaviour {

	void OnEnable()
	{

	}

	void OnDisable()
	{
		
	}

	public void Disable()
	{
		gameObject.SetActive(false);
		gameObject.transform.localScale = new Vector2(1, 1);
	}
}
