/*
 * UseSkill starts the named animation. GenSkillEffect plays the lighting sound, spawns a new copy
 * of skillEffect at skillTransform's position and rotation, and sends it the player's facing
 * through SetDirection. Each call creates a separate object.
 */
using UnityEngine;

public class Skill1Script : AbstractSkill1 {
	public string name;
	public GameObject skillEffect;
	public Transform skillTransform;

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
	
	public void GenSkillEffect(){
		SoundManager.Instance.MakeLightingSound();
		GameObject newSkillEffect = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
		newSkillEffect.SendMessage("SetDirection",PlayerController.Instance.currentDirection);
	}
}
