/*
 * Plays the named animation when the player is not already in a skill and may use one.
 * GenSkillEffect then moves fireBallObject to the anchor for the current facing, mirrors it about
 * y for left, and activates it. Any facing other than left uses the right anchor.
 */
using UnityEngine;

public class NejiPushSkill : AbstractSkill1 {

	public string name;
	public GameObject fireBallObject;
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
			fireBallObject.transform.position = pointLeft.position;
			fireBallObject.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			fireBallObject.transform.position = pointRight.position;
			fireBallObject.transform.rotation = Quaternion.Euler(0,0,0);
		}
		fireBallObject.SetActive(true);
	}
}
