/*
 * Moving projectile built on SkillObject whose own trigger handler kills entering enemies with a
 * sword effect and the sword sound.
 */
using UnityEngine;

public class SkillObjecArrow : SkillObject {

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Enemy"){
			SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeSwordSound();
		}
	}
}
