/*
 * Base center skill: plays the animation state named by name when the player may use skills, with
 * no sound.
 */
using UnityEngine;

public class SkillCenterScript : AbstractSkillCenter {

	public string name;
	public override void UseSkill(){
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			
		}
	}
}
