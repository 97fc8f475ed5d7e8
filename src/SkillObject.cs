/*
 * Projectile that moves along its local x axis at moveSpeed per second, so its rotation decides
 * its travel direction. Enemies entering its trigger die with a sword effect and a random hit
 * sound. The object is destroyed once no camera renders it.
 */
using UnityEngine;

public class SkillObject : MonoBehaviour {
	public string direction;
	public float moveSpeed;
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector2(moveSpeed * Time.deltaTime,0));
	}

	public void SetDirection(string direction){
		this.direction = direction;
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Enemy"){
			SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeRandomHitSound();
		}
	}

	public void MakeTyphonSound(){
		SoundManager.Instance.MakeHoiThienSound();
	}

	void OnBecameInvisible() {
		Destroy (gameObject);
	}
}
