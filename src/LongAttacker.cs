/*
 * Enemy that pauses once before closing in. The first time the player is on its 2.5 ray, it stops,
 * shrinks the ray to originalAttackLength and starts StartMoveAgain, which restores originalSpeed
 * after timeStop seconds. After that, a player hit on the short ray stops it and uses
 * EnemyScript's Attack like a plain melee enemy.
 */
using UnityEngine;
using System.Collections;

public class LongAttacker : EnemyScript 
{
    public bool hasStop = false;
    protected float distanceWhenStop;
    public float originalSpeed;
    public bool hasTouchPlayer = false;

    public float originalAttackLength = 0.4f;
    protected float timeStop = 0.3f;
    void Start()
    {
        distanceWhenStop = Random.Range(2.5f, 3.5f);
        attackLength = distanceWhenStop;
        // The ray length that takes effect is this fixed 2.5, set last; distanceWhenStop keeps the
        // random value.
        attackLength = 2.5f;
        originalSpeed = moveSpeed;
    }

	void Update () 
    {
        detector.DrawRay(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);

        if (isRunning && !isAttacking && !isDie)
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;
        if (hits.Length > 1 && !isDie) // if detect something.
        {
            foreach (RaycastHit2D h in hits)
            {
                if (h.collider.tag == "Player")
                {
                    if (hasStop == false)
                    {
                        hasStop = true;
                        isRunning = false;
                        attackLength = originalAttackLength;
                        // moveSpeed 0 keeps the enemy still while isRunning turns true again next
                        // frame, until the coroutine restores the speed.
                        moveSpeed = 0;
                        attackLength = originalAttackLength;
                        // StopAllCoroutines in EnemyScript.Die() also cancels this coroutine, and
                        // then moveSpeed stays 0.
                        StartCoroutine("StartMoveAgain");
                        break;
                    }
                    else
                    {
                        isRunning = false;
                        isNearPlayer = true;
                        checkNearPlayer = true;
                        break;
                    }

                    
                }
            }
        }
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
    /// Uses EnemyScript's Die() unchanged.
    /// </summary>
    public override void Die() // die by click button attack
    {
        base.Die();
    }

    public IEnumerator StartMoveAgain()
    {
        yield return new WaitForSeconds(timeStop);
        moveSpeed = originalSpeed;
    }
}
