/*
 * Center skill whose UseSkill plays the named animation when skills are allowed. SumonLighting
 * then puts the lighting object at skillTransform, mirrors it about y when the player faces left,
 * activates it and plays the lighting sound. RefreshCenterButton forwards to centerBtn.
 */
using UnityEngine;

public class LightingDefend : AbstractSkillCenter {

	public string name;
	public GameObject lighting;
	public Transform skillTransform;
	public SkillCenterButton centerBtn;

	public void SumonLighting(){
		lighting.transform.position = skillTransform.position;
		if(PlayerController.Instance.currentDirection == "left"){
			lighting.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			lighting.transform.rotation = Quaternion.Euler(0,0,0);
		}
		lighting.SetActive(true);
		SoundManager.Instance.MakeLightingSound();
	}
	
	public override void UseSkill(){
		
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
		}
	}

	public void RefreshCenterButton(){
		centerBtn.Refresh();
	}
}
