/*
 * Fires a beam skill: UseSkill starts the named animation when the player is not already in a
 * skill and may use one. GenSkillEffect places the kame object at the left or right anchor for the
 * current facing, mirrors it with a 180-degree turn about y when facing left, and activates it.
 */
using UnityEngine;

public class FinalFlash : AbstractSkill1 {
	public string name;
	public GameObject kame;
	public Transform pointLeft;
	public Transform pointRight;

	public override void UseSkill(){
		if(PlayerController.Instance.isUsingSkill){
			return;
		}
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
		}
	}
	
	public override void TurnLeft ()
	{
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight ()
	{
		PlayerController.Instance.ChangeDirection("right");
	}
	
	public void GenSkillEffect(){
		if(PlayerController.Instance.currentDirection == "left"){
			kame.transform.position = pointLeft.position;
			kame.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			kame.transform.position = pointRight.position;
			kame.transform.rotation = Quaternion.Euler(0,0,0);
		}
		kame.SetActive(true);
	}

	public void MakeLightingSound(){
		SoundManager.Instance.MakeLightingSound();
	}

	public void MakeKameSound(){
		SoundManager.Instance.MakeKameSound();
	}
}
