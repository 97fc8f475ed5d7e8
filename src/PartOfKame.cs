/*
 * Beam segment that kills any enemy-tagged collider entering its trigger, with a hit sound and an
 * effect. Hide restores the sprite captured in Start and deactivates the object.
 */
using UnityEngine;

public class PartOfKame : MonoBehaviour {

	Sprite startSprite;

	void Start(){
		startSprite = GetComponent<SpriteRenderer>().sprite;
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Enemy") {
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeHit1Sound();
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
		}
	}

	public void Hide(){
		GetComponent<SpriteRenderer>().sprite = startSprite;
		gameObject.SetActive(false);
	}
}
