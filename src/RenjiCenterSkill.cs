/*
 * Works like SkillCenterScript's UseSkill, but also plays the skill sound after starting the named
 * animation.
 */
using UnityEngine;

public class RenjiCenterSkill : SkillCenterScript {

	public override void UseSkill(){
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			SoundManager.Instance.MakeSkillSound();
		}
	}
}
