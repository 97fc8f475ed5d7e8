/*
 * Charging enemy. It walks with a long random detection ray. The first time the player is on that
 * ray, it stops, plays PrepareFastAttack and shrinks the ray to originalAttackLength. FastAttack
 * then runs it at fastAttackSpeed, and the next contact with the player kills the player once.
 * Leaving the camera view while alive removes it and reports the kill to Spawner.
 */
using UnityEngine;

public class FastAttackEnemy :EnemyScript 
{
    public bool hasStop = false;
    protected float distanceWhenStop;
    public float originalSpeed;
    public float fastAttackSpeed;
    public bool hasTouchPlayer = false;

    public float originalAttackLength = 0.4f;
    void Start()
    {
        // The float Range gives a value from 2.5 to 4.5, so each enemy begins its charge-up at a
        // different distance.
        distanceWhenStop = Random.Range(2.5f, 4.5f);
        attackLength = distanceWhenStop;
        originalSpeed = moveSpeed;
    }

	void Update () 
    {
        detector.DrawRay(rayOrigion.position,currentDirection == "right"? Vector2.right: Vector2.left , attackLength);

        if (isRunning && !isAttacking && !isDie)
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;
        if (hits.Length > 1 && !isDie ) // if detect something.
        {
            foreach (RaycastHit2D h in hits)
            {
                if (h.collider.tag == "Player")
                {
                    if (hasStop == false)
                    {
                        hasStop = true;
                        isRunning = false;
                        animator.Play("PrepareFastAttack");
                        // With the shorter ray, the next Player hit comes only when the charge
                        // reaches the player.
                        attackLength = originalAttackLength;
                        // moveSpeed 0 holds the enemy still even though isRunning turns true again
                        // next frame.
                        moveSpeed = 0;
                        break;
                    }
                    else if (hasTouchPlayer == false)
                    {
                        // hasTouchPlayer lets the contact kill fire only once; later hits are
                        // ignored.
                        hasTouchPlayer = true;
                        PlayerController.Instance.Die(currentSide);
                            // chi la cham nhau la die khi play 
                        break;
                    }
                }
            }
        }
        // checkNearPlayer is never set in this loop, so isRunning is set true every frame and
        // isNearPlayer stays false.
        if (checkNearPlayer == false)
        {
            isNearPlayer = false;
            isRunning = true;
        }

        if (isNearPlayer && !isAttacking && !isDie)
        {
            Attack();
        }
	}

    /// <summary>
    /// Runs when no camera renders the object any more. A dead enemy is skipped, since its killing
    /// Die() already reported it through RealDie.
    /// </summary>
    void OnBecameInvisible()
    {
        if (isDie == false)
        {
            Spawner.instance.KillEnemy();
            Destroy(this.gameObject);
        }
    }
    public void FastAttack() // trigger from animation, dam vao duoc thi tru health
    {
        if (isDie == false)
        {
            isRunning = true;
            animator.Play("FastAttack");
            moveSpeed = fastAttackSpeed;
        }
    }

    /// <summary>
    /// Uses EnemyScript's Die(), so the stun, drop, knockback and RealDie rules are the same.
    /// </summary>
    public override void Die() // die by click button attack
    {
        base.Die();
    }
}
