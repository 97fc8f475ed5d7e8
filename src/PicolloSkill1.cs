/*
 * Attack skill whose long attack runs between StartLongAttack and FinishLongAttack. In that window
 * it draws and casts a ray each frame from this object toward the player's facing, using the
 * shared DetectorCollision instance, and kills enemy hits. The ray is skillAttackLength long, 2.5
 * by default. UseSkill only starts the named animation.
 */
using UnityEngine;

public class PicolloSkill1 : AbstractSkill1 {

	public string name;
	public Transform skillTransform;
	public bool isLongAttack;
	protected RaycastHit2D[] hits;
	public float skillAttackLength = 2.5f;

	void Update(){
		if(isLongAttack){
			DetectorCollision.Instance.DrawRay(transform.position, 
			                                   (PlayerController.Instance.currentDirection == "right")?Vector2.right :Vector2.left,
			                                   skillAttackLength);
			hits = DetectorCollision.Instance.DetectedCollision(transform.position,
			                          (PlayerController.Instance.currentDirection == "right")?Vector2.right :Vector2.left,
			                          skillAttackLength);
			Debug.Log(hits.Length);
			// The loop runs only when two or more hits come back. Each enemy-tagged hit gets a
			// random hit sound, a random effect and DieBySkill.
			if(hits.Length >1){
				foreach (RaycastHit2D hit in hits) {
					if(hit.collider.tag == "Enemy"){
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
			}
		}
	}

	public override void UseSkill(){
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			
		}
	}

	public void MakeMissSound(){
		SoundManager.Instance.MakeMissSound();
	}
	
	public override void TurnLeft ()
	{
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight ()
	{
		PlayerController.Instance.ChangeDirection("right");
	}

	public void StartLongAttack(){
		isLongAttack = true;
	}

	public void FinishLongAttack(){
		isLongAttack = false;
	}
}
