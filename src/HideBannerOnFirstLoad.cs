/*
 * Defines only an empty Start, so the component has no effect.
 */
using UnityEngine;

public class HideBannerOnFirstLoad : MonoBehaviour {
	
	void Start () {
	}
	
}
