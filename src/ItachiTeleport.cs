/*
 * Dash skill. UseSkill starts the animation and clears canGetHit on the assigned playerController.
 * Between StartMove and FinishMove the object slides along its local x axis at skillMoveSpeed per
 * second, casts ahead in the facing direction, and kills enemies hit by the cast or bumped by
 * collision. FinishMove restores canGetHit, so the player stays unhittable until it runs.
 */
using UnityEngine;

public class ItachiTeleport : AbstractSkill2 {

	public string name;
	public bool isSkillMoving;
	public float skillMoveSpeed;
	protected RaycastHit2D[] hits;
	private DetectorCollision detector;
	public float skillAttackLength;
	public PlayerController playerController;

	void Awake(){
		base.Awake();
		detector = GetComponent<DetectorCollision>();
	}

	void Update(){
		if(isSkillMoving){
			transform.Translate(new Vector2(skillMoveSpeed*Time.deltaTime,0));
			hits = detector.DetectedCollision(transform.position,
			                                  (PlayerController.Instance.currentDirection == "right")?Vector2.right :Vector2.left,
			                                  skillAttackLength);
			if(hits.Length >1){
				foreach (RaycastHit2D hit in hits) {
					if(hit.collider.tag == "Enemy"){
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenSwordSkillEffect(hit.collider.gameObject);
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
			SoundManager.Instance.MakeSkillSound();
			PlayerController.Instance.UseSkill();
			// The flag is set on the playerController field rather than on
			// PlayerController.Instance.
			playerController.canGetHit = false;
		}
	}

	public override void TurnLeft ()
	{
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight ()
	{
		PlayerController.Instance.ChangeDirection("right");
	}

	public void StartMove(){
		isSkillMoving = true;
	}

	public void FinishMove(){
		isSkillMoving = false;
		playerController.canGetHit = true;
	}

	void OnCollisionEnter2D(Collision2D other){
		if(!isSkillMoving){
			return;
		}
		if(other.gameObject.tag == "Enemy"){
			// Contact kills call Die rather than the DieBySkill used for cast hits in Update.
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
		}
	}

	public void PauseTime(){
		// Halves game speed, which also shrinks Time.deltaTime, so the dash covers half the
		// distance per real second until ResumeTime sets the scale back to 1.
		Time.timeScale = 0.5f;
	}

	public void ResumeTime(){
		Time.timeScale = 1f;
	}

	public void MakeChidoriSound(){
		SoundManager.Instance.MakeLightingSound();
	}
}
