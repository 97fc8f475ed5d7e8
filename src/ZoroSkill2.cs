/*
 * Runs a sword dash skill: UseSkill starts the animation and effects. While StartMove has set
 * isSkillMoving, Update moves the object and kills enemies along a ray in the facing direction.
 * Contact with an enemy during the move also kills it.
 */
using UnityEngine;

public class ZoroSkill2 : AbstractSkill2 {

	public string name;
	public bool isSkillMoving;
	public float skillMoveSpeed;
	protected RaycastHit2D[] hits;
	private DetectorCollision detector;
	public float skillAttackLength;
	public Transform dustTransform;
	public GameObject effect;

	void Awake()
	{
		// Keeps the base class's setup running before fetching the detector from this same object.
		base.Awake();
		detector = GetComponent<DetectorCollision>();
	}

	void Update()
	{
		if (isSkillMoving)
		{
			transform.Translate(new Vector2(skillMoveSpeed * Time.deltaTime, 0));
			hits = detector.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left,  skillAttackLength);
			// The loop runs only when the ray hits at least two colliders.
			if (hits.Length > 1)
			{
				foreach (RaycastHit2D hit in hits)
				{
					if (hit.collider.tag == "Enemy")
					{
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenSwordSkillEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
			}
		}
	}

	public override void UseSkill()
	{
		if (PlayerController.Instance.canUseSkill)
		{
			StopOtherSkillThread();
			animator.Play(name);
			// With timeScale 0, Time.deltaTime is 0, so the Translate in Update moves nothing
			// until the scale is restored.
			Time.timeScale = 0;
			effect.SetActive(true);
			SoundManager.Instance.MakeSkillSound();
			SpecialEffectsHelper.Instance.DustEffect(dustTransform.position, dustTransform.rotation);
			PlayerController.Instance.UseSkill();
		}
	}

	public override void TurnLeft()
	{
		PlayerController.Instance.ChangeDirection("left");
	}

	public override void TurnRight()
	{
		PlayerController.Instance.ChangeDirection("right");
	}

	public void StartMove()
	{
		isSkillMoving = true;
	}

	public void FinishMove()
	{
		isSkillMoving = false;
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (!isSkillMoving)
		{
			return;
		}

		if (other.gameObject.tag == "Enemy")
		{
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
		}
	}
}
