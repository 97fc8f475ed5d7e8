/*
 * Runs a center skill whose active phase lies between SumonCircle and HideCircle. While
 * isUsingSkill is set, each frame a tap above the bottom fifth of the screen turns the player
 * toward the tapped half, and a cast along the facing direction kills every enemy-tagged hit with
 * a sound and an effect. UseSkill starts the named animation, and the coroutines ChangeToLoop and
 * ChangeToEnd move it to the Loop and End states after delayToLoop and skillTime. The other public
 * methods toggle the circle, hit effect and solid-colour overlay or play sounds. HideEffectWhenDie
 * turns all three visuals off together.
 */
using UnityEngine;
using System.Collections;

public class BatQuaiChuong : AbstractSkillCenter {
	public string name;
	public GameObject circle;
	public GameObject hitEffect;
	public Transform skillTransform;
	public float delayToLoop;
	public float skillTime;
	public bool isUsingSkill = false;
	private DetectorCollision detector;
	protected RaycastHit2D[] hits;
	public float skillAttackLength;
	public GameObject solidColorObject;
	public SkillCenterButton centerButton;

	void Awake(){
		base.Awake();
		detector = GetComponent<DetectorCollision>();
	}

	void Update(){
		if(isUsingSkill){
			if(Input.GetMouseButtonDown(0)){
				// Screen.height / 5 is integer division, so on a 1080-pixel-high screen taps at y
				// 216 or below are ignored. Taps are also ignored while the game is paused.
				if(Input.mousePosition.y > Screen.height /5
				   && GameStateManager.Instance().gameState != GameState.Paused
				   ){
					// A tap exactly at Screen.width / 2 matches neither test and leaves the
					// direction unchanged.
					if(Input.mousePosition.x > Screen.width /2){
						PlayerController.Instance.ChangeDirection("right");
					}
					if(Input.mousePosition.x < Screen.width /2){
						PlayerController.Instance.ChangeDirection("left");
					}
				}
			}
			hits = detector.DetectedCollision(transform.position,
			                                  (PlayerController.Instance.currentDirection == "right")?Vector2.right :Vector2.left,
			                                  skillAttackLength);
			// Hits are handled only when the cast returns two or more entries, and each entry
			// tagged Enemy is killed.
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

	public void SumonCircle(){
		circle.SetActive(true);
		isUsingSkill = true;
	}

	public void HideCircle(){
		circle.SetActive(false);
		isUsingSkill = false;
	}

	public void ShowHitEffect(){
		hitEffect.SetActive(true);
	}

	public void HideHitEffect(){
		hitEffect.SetActive(false);
	}

	/// <summary>
	/// Returns at once while the player is already in a skill. Otherwise it plays the state named
	/// by name only if canUseSkill is set.
	/// </summary>
	public override void UseSkill(){
		if(PlayerController.Instance.isUsingSkill){
			return;
		}
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			SoundManager.Instance.MakeSkillSound();
		}
	}

	public IEnumerator ChangeToLoop(){
		yield return new WaitForSeconds(delayToLoop);
		animator.Play("Loop");
		StartCoroutine(ChangeToEnd());
	}

	public IEnumerator ChangeToEnd(){
		yield return new WaitForSeconds(skillTime);
		animator.Play("End");
	}

	public void MakeSkillSound(){
		SoundManager.Instance.MakeSkillSound();
	}

	public void MakeBatQuaiHitSound(){
		SoundManager.Instance.MakeMissSound();
	}

	public void MakeBatQuaiFinishSound(){
		SoundManager.Instance.MakeSusanooAttackSound();
	}

	public void EnableSolidColor(){
		solidColorObject.SetActive(true);
	}

	public void HideSolidColor(){
		solidColorObject.SetActive(false);
	}

	public void HideEffectWhenDie(){
		HideHitEffect();
		HideSolidColor();
		HideCircle();
	}
}
