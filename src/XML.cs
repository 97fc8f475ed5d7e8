/*
 * Defines empty Start and Update, so the component has no behaviour.
 */
using UnityEngine;

public class XML : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
