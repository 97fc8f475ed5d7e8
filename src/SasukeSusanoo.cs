/*
 * Plays the named animation and the skill sound when the player is not already in a skill and may
 * use one. Gensusanoo then places the susanoo object at the left or right anchor for the current
 * facing, mirrors it about y for left, and activates it.
 */
using UnityEngine;

public class SasukeSusanoo : AbstractSkill1 {

	public string name;
	public GameObject susanoo;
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
			SoundManager.Instance.MakeSkillSound();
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

	public void Gensusanoo(){
		if(PlayerController.Instance.currentDirection == "left"){
			susanoo.transform.position = pointLeft.position;
			susanoo.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			susanoo.transform.position = pointRight.position;
			susanoo.transform.rotation = Quaternion.Euler(0,0,0);
		}
		susanoo.SetActive(true);
	}
}
