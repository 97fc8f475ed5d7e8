/*
 * Dash skill. UseSkill plays the animation, sets Time.timeScale to 0, shows the effect object and
 * plays the skill sound. Between StartMove and FinishMove the object moves along its local x axis
 * and casts ahead in the facing direction each frame, killing enemy hits with a sword sound and
 * effect. Enemies touched by collision during the move die through Die. GenDustEffect spawns dust
 * at dustTransform.
 */
using UnityEngine;

public class Skill2Script : AbstractSkill2 {
	public string name;
	public bool isSkillMoving;
	public float skillMoveSpeed;
	protected RaycastHit2D[] hits;
	private DetectorCollision detector;
	public float skillAttackLength;
	public Transform dustTransform;
	public GameObject effect;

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
						SoundManager.Instance.MakeSwordSound();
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
			// At timeScale 0, Time.deltaTime is 0, so the move in Update does not advance. Nothing
			// in this class sets the time scale back.
			Time.timeScale = 0;
			effect.SetActive(true);
			SoundManager.Instance.MakeSkillSound();
			PlayerController.Instance.UseSkill();
		}
	}

	public void GenDustEffect(){
		SpecialEffectsHelper.Instance.DustEffect(dustTransform.position, dustTransform.rotation);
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
	}
	
	void OnCollisionEnter2D(Collision2D other){
		if(!isSkillMoving){
			return;
		}
		if(other.gameObject.tag == "Enemy"){
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
		}
	}
}
