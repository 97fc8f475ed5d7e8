/*
 * GenCharka shows a chakra object at skillTransform and HideCharka hides it. UseSkill plays the
 * named animation and the skill sound when the player may use skills, without checking
 * isUsingSkill.
 */
using UnityEngine;

public class HoiThien : AbstractSkill2 {
	public string name;
	public GameObject charkaObject;
	public Transform skillTransform;

	public void GenCharka(){
		charkaObject.transform.position = skillTransform.position;
		charkaObject.SetActive(true);
	}

	public void HideCharka(){
		charkaObject.SetActive(false);
	}
	
	public override void TurnLeft (){
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight (){
		PlayerController.Instance.ChangeDirection("right");
	}
	
	public override void UseSkill(){
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			SoundManager.Instance.MakeSkillSound();
		}
	}

	public void MakeHoiThienSound(){
		SoundManager.Instance.MakeHoiThienSound();
	}
}
