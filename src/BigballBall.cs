/*
 * Moves a projectile along its local x axis each frame until it first touches an enemy, then plays
 * the explosion animation and stops moving. Enemies entering the trigger keep dying until
 * Dissapear sets hasFinishExplosion. The object is destroyed by Remove, or when no camera renders
 * it any longer.
 */
using UnityEngine;

public class BigballBall : MonoBehaviour {
	public string direction;
	public float moveSpeed;
	
	public bool hasExplosion = false;
	public bool hasFinishExplosion = false;

	public string name = "Explosion";
	
	// Update is called once per frame
	void Update () {
		if(!hasExplosion){
			transform.Translate(new Vector2(moveSpeed * Time.deltaTime,0));
		}
	}
	
	public void SetDirection(string direction){
		this.direction = direction;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Enemy"){
			if(!hasExplosion){
				GetComponent<Animator>().Play(name);
				hasExplosion = true;
				MakeExplosionSound();
			}
			if(!hasFinishExplosion){
				other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			}
		}
	}

	public void Dissapear(){
		hasFinishExplosion = true;
	}

	public void MakeExplosionSound(){
		SoundManager.Instance.MakeSusanooAttackSound();
	}

	public void MakeBlastSound(){
		SoundManager.Instance.MakeBlastSound();
	}
	
	public void Remove(){
		Destroy(gameObject);
	}
	
	void OnBecameInvisible() {
		Destroy (gameObject);
	}
}
