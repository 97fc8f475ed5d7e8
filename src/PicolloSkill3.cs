/*
 * Plays the named animation when the player may use skills, and turns the player left or right on
 * request.
 */
using UnityEngine;

public class PicolloSkill3 : AbstractSkill3 {

	public string name;
	public Transform skillTransform;
	public GameObject lightingObject;
	
	public override void UseSkill(){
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
}
