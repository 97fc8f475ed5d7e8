/*
 * Extends the reusable skill object with GenArrow, which spawns a new arrow at skillTransform,
 * passes it the player's facing through SetDirection, and plays the miss sound.
 */
using UnityEngine;

public class SusanooObjectOfSasuke : SkillObjectDontDestroy {
	public GameObject arrow;
	public Transform skillTransform;
	
	public void GenArrow(){
		GameObject newArrow = Instantiate(arrow, skillTransform.position, skillTransform.rotation) as GameObject;
		newArrow.SendMessage("SetDirection",PlayerController.Instance.currentDirection);
		SoundManager.Instance.MakeMissSound();
	}
}
