/*
 * Center skill: once UseSkill has started its animation, SumonSusanoo places the susanoo object at
 * skillTransform, faces it with the player (mirrored about y when left) and activates it.
 * RefreshCenterButton forwards to the assigned center button.
 */
using UnityEngine;

public class ItachiSusanoo : AbstractSkillCenter {
	public string name;
	public GameObject susanoo;
	public Transform skillTransform;
	public SkillCenterButton centerBtn;

	public void SumonSusanoo(){
		susanoo.transform.position = skillTransform.position;
		if(PlayerController.Instance.currentDirection == "left"){
			susanoo.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			susanoo.transform.rotation = Quaternion.Euler(0,0,0);
		}
		susanoo.SetActive(true);
	}

	public override void UseSkill(){
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			SoundManager.Instance.MakeSkillSound();
			PlayerController.Instance.UseSkill();
		}
	}

	public void RefreshCenterButton(){
		centerBtn.Refresh();
	}
}
