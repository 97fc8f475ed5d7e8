/*
 * Reusable skill visual that kills enemies entering its trigger. On every disable it resets its
 * scale to the stored original values and its sprite to the one captured in Start. Hide only
 * deactivates it, so it can be shown again, while Remove destroys it.
 */
using UnityEngine;

public class SkillObjectDontDestroy : MonoBehaviour {
	public float origionalScalex;
	public float origionalScaley;
	public Sprite orioginalSprite;

	void Start(){
		orioginalSprite = this.GetComponent<SpriteRenderer>().sprite;
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Enemy"){
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
			SoundManager.Instance.MakeRandomHitSound();
		}
	}

	public void Remove(){
		Destroy(gameObject);
	}

	public void OnDisable() {
		transform.localScale = new Vector2(origionalScalex, origionalScaley);
		SetToOrigionalSprite();
	}

	public void Hide(){
		gameObject.SetActive(false);
	}

	public void SetToOrigionalSprite(){
		// Covers the case where OnDisable runs before Start has captured a sprite.
		if(orioginalSprite != null){
			this.GetComponent<SpriteRenderer>().sprite = orioginalSprite;
		}
	}

	public void MakeSusanooAttackSound(){
		SoundManager.Instance.MakeSusanooAttackSound();
	}

	public void MakeWindSound(){
		SoundManager.Instance.MakeMissSound();
	}

	public void MakeSwordSound(){
		SoundManager.Instance.MakeSwordSound();
	}
}
