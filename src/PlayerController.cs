/*
 * Player controller. Taps and arrow keys start a move toward one side, and CastAttack resolves the
 * strike by ray and schedules a return to Idle. Damage goes through Die, which either blinks the
 * player for a short time or plays the death fall. Skill components coordinate through the public
 * flags canUseSkill, isUsingSkill, isDie and canGetHit, and through the methods that cancel
 * pending Idle returns here and in the four skill slots.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : AbstractPlayerController
{
    public static PlayerController Instance;
    public bool isAttacking;

    public int maxHealth;
    public int currentHealth;

    public GameObject healthBar;
    public bool isDie;
    private float invisibleTime;
    /// <summary>
    /// While this is false, Die returns before any damage is applied.
    /// </summary>
    public bool canGetHit;
    public Renderer sprite; //chỉ có renderer trở lên mới có thuộc tính enable
    public float blinkTime = 0.1f;
    public bool canUseSkill = true;

    /// <summary>
    /// Set by a move or a skill, and cleared by CastAttack, the skill idle-return coroutines or
    /// PreventIsUsingSkillTrueWhenIdle. While it is true, MoveLeft and MoveRight do nothing.
    /// </summary>
    public bool isUsingSkill;

    /// <summary>
    /// Idle delays after an attack: 0.4 s when it misses and 0.25 s when it hits.
    /// </summary>
    public float DELAY_MISS = 0.4f;
    public float DELAY_HIT = 0.25f;
    public float delayToReturnIdle = 0.25f;
    public float duration = 1.2f;

    public GameObject missAnimation;
    public static float INVISIBLE_COOLDOWN = 1.5f;

    // Use this for initialization
    private new void Awake()
    {
        base.Awake();
        Instance = this;
        sprite = gameObject.GetComponentInChildren<Renderer>();
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Only taps above the bottom fifth of the screen, and not while paused, move the
            // player; a tap exactly at the horizontal midpoint does nothing.
            if (Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused)
            {
                if (Input.mousePosition.x > Screen.width / 2)
                {
                    MoveRight();
                }

                if (Input.mousePosition.x < Screen.width / 2)
                {
                    MoveLeft();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            MoveRight();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            MoveLeft();
        }

        detector.DrawRay(transform.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
    }

    public virtual void MoveRight()
    {
        if (isUsingSkill)
        {
            return;
        }
        if (!isAttacking && !isDie)
        {
            // Locks input at once; CastAttack clears the flag when the strike resolves.
            isUsingSkill = true;
            StopAutoReturnThread();
            StopAllSkillThread();

            animator.Play("Move");
            isAttacking = true;
            ChangeDirection("right");
            // With x = 2 and distanceMove 1.5 the target is x = 3.5, which is passed to the Move
            // coroutine started by name.
            Vector2 target = new Vector2(transform.position.x + distanceMove, transform.position.y);
            StartCoroutine("Move", target);
        }
    }

    public virtual void MoveLeft()
    {
        if (isUsingSkill)
        {
            return;
        }

        if (!isAttacking & !isDie)
        {
            isUsingSkill = true;
            StopAutoReturnThread();
            StopAllSkillThread();

            animator.Play("Move");
            isAttacking = true;
            ChangeDirection("left");
            Vector2 target = new Vector2(transform.position.x - distanceMove, transform.position.y);
            StartCoroutine("Move", target);

        }
    }

    public void CastAttack()
    {
        bool isHit = false;
        hits = detector.DetectedCollision(transform.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        // More than one ray hit is needed; with one hit or none the strike counts as a miss.
        if (hits.Length > 1)
        {
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Enemy")
                {
                    SoundManager.Instance.MakeRandomHitSound();
                    SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
                    hit.collider.gameObject.GetComponent<AbstractEnemyScript>().Die();
                    if (!isHit)
                    {
                        isHit = true;
                        delayToReturnIdle = DELAY_HIT;
                    }
                }
            }

            if (isHit)
            {
                // On a hit the player can attack again at once. On a miss, isAttacking stays true
                // until AutoReturnToIdle ends 0.4 s later.
                isAttacking = false;
                delayToReturnIdle = DELAY_HIT;
                FinishAttack();
            }

            else
            {
                SoundManager.Instance.MakeMissSound();
                missAnimation.SetActive(true);
                delayToReturnIdle = DELAY_MISS;
                FinishAttack();
            }
        }
        else
        {
            SoundManager.Instance.MakeMissSound();
            missAnimation.SetActive(true);
            delayToReturnIdle = DELAY_MISS;
            FinishAttack();
        }
        isUsingSkill = false;

    }

    public void FinishAttack()
    {
        // Started by name, so StopAutoReturnThread can stop it with StopCoroutine using the same
        // name.
        StartCoroutine("AutoReturnToIdle", delayToReturnIdle);
    }

    protected IEnumerator AutoReturnToIdle(float time)
    {
        yield return new WaitForSeconds(time);
        isAttacking = false;
        animator.Play("Idle");
    }

    public void StopAutoReturnThread()
    {
        StopCoroutine("AutoReturnToIdle");
        delayToReturnIdle = DELAY_MISS;
    }

    public void StopAllSkillThread()
    {
        // Throws if any of the four slot instances has not awoken.
        AbstractSkill1.instance.StopAllCoroutines();
        AbstractSkill2.instance.StopAllCoroutines();
        AbstractSkill3.instance.StopAllCoroutines();
        AbstractSkillCenter.instance.StopAllCoroutines();
    }

    public void UseSkill()
    {
        StopAutoReturnThread();
        isAttacking = false;
        isUsingSkill = true;
    }

    public IEnumerator BlinkOut()
    {
        canGetHit = false;
        invisibleTime = INVISIBLE_COOLDOWN;
        // Each step adds blinkTime / duration, about 0.083 with the defaults. The sprite therefore
        // toggles about 12 times at 0.1 s each, roughly 1.2 s, followed by 0.2 s more of
        // protection.
        for (double i = 0; i < 1.0f; i += blinkTime * (1.0f / duration))
        {
            sprite.enabled = !sprite.enabled;
            yield return new WaitForSeconds(blinkTime);
        }
        sprite.enabled = true;
        yield return new WaitForSeconds(0.2f);
        canGetHit = true;
    }

    public override void Die(string directionOfAttack, float xForce, float yForce)
    {
    }

    override
    public void Die(string directionOfAttack)
    {
        if (!canGetHit)
        {
            return;
        }
        float xForce = 220.0f;
        float yForce = 300.0f;

        if (isDie)
        {
            return;
        }

        currentHealth--;
        UpdateHealthBar();
        SpecialEffectsHelper.Instance.GenRandomEffect(gameObject);

        if (currentHealth > 0)
        {
            // On a hit the player survives, blinking keeps canGetHit false until the blink
            // finishes.
            StartCoroutine(BlinkOut());
        }
        else
        {
            isDie = true;
            // Stops this component's move, idle-return and blink coroutines, then the skill slots'
            // coroutines.
            StopAllCoroutines();
            StopAllSkillThread();

            // An attack from the right turns the player to face right and pushes it left and up by
            // (-220, 300); any other value mirrors this.
            if (directionOfAttack == "right")
            {
                ChangeDirection("right");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-xForce, yForce));
            }
            else
            {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(xForce, yForce));
            }
            GameController.Instance.StartCoroutine("GameOver");
        }
    }

    public void UpdateHealthBar()
    {
        // With 3 of 5 health the bar scales to 0.6 wide; maxHealth must be above zero.
        float percentBar = (float)currentHealth / maxHealth;
        healthBar.transform.localScale = new Vector3(percentBar, 1, 1);

    }

    public void PreventIsUsingSkillTrueWhenIdle()
    {
        isUsingSkill = false;
    }

    public void IncreaseHealth()
    {
        // Health is not capped at maxHealth, so 6 of 5 would widen the bar to 1.2.
        currentHealth++;
        UpdateHealthBar();
    }
}
