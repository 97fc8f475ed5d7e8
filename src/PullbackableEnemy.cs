/*
 * Enemy that is knocked back instead of stunned. While health stays above zero, Die() sets
 * isPullback, plays GetHit and starts this class's PullBack. PullBack slides the enemy 2 units at
 * 7 units per second, plays Idle, then clears isPullback and isAttacking. While isPullback is set,
 * Update neither walks nor looks for the player.
 */
using UnityEngine;
using System.Collections;

public class PullbackableEnemy : EnemyScript 
{
    public bool isPullback = false;

	void Update () 
    {
        detector.DrawRay(rayOrigion.position,currentDirection == "right"? Vector2.right: Vector2.left , attackLength);
        // moving.
        if (isRunning && !isAttacking && !isDie && !isPullback)
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;
        // With isPullback set, no Player hit is registered, so isNearPlayer drops to false and no
        // Attack starts during the slide.
        if (hits.Length > 1 && !isPullback) // if detect something.
        {
            foreach (RaycastHit2D h in hits)
            {
                if (h.collider.tag == "Player")
                {
                    isRunning = false;
                    isNearPlayer = true;
                    checkNearPlayer = true;
                    break;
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
    /// Example: x 5 with side "right" moves toward 7, then waits 0.1 s, plays Idle and waits 0.3 s.
    /// Only a still-living enemy then gets its flags cleared, and Running again if the player is
    /// out of range.
    /// </summary>
    public IEnumerator PullBack()
    {
        float curX = transform.position.x;
        float deltaX;
        if (currentSide == "left")
            deltaX = -2;
        else deltaX = 2;
        Vector2 targetPoint = new Vector2(curX + deltaX, transform.position.y);
        while (currentSide == "left" ? transform.position.x > targetPoint.x : transform.position.x < targetPoint.x && !isDie)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPoint, 7 * Time.deltaTime);
            yield return null;
        }
        yield return new WaitForSeconds(0.1f);
        if (isDie == false)
            animator.Play("Idle");
        yield return new WaitForSeconds(0.3f);
        
        // A death during the slide leaves isPullback set, which keeps the body from walking.
        if (isDie == false)
        {
            isPullback = false;
            isAttacking = false;

            if (!isNearPlayer)
                animator.Play("Running");
        }
    }

    public override void Die() // die by click button attack
    {
        float xForce = 220;
        float yForce = 300;

        if (isDie) return;
        --health;
        if (health > 0)
        {
            // Stops a running AutoReturnToIdle or an earlier PullBack before the fresh slide
            // starts.
            StopAllCoroutines();
            isPullback = true;
            animator.Play("GetHit");
            StartCoroutine("PullBack");
            return;
        }
        
        // base.Die() is EnemyScript.Die(). Health is already zero or less, so it takes that
        // method's death path, including RealDie.
        base.Die();
        StopAllCoroutines();
        isDie = true;
        gameObject.tag = "Enemy_Die";

        GetComponent<ItemDrop>().DropItem();

        if (currentSide == "right")
        {
            ChangeDirection("left");
            animator.Play("Dying");
            rig2D.AddForce(new Vector2(xForce, yForce));
        }
        else
        {
            ChangeDirection("right");
            animator.Play("Dying");
            rig2D.AddForce(new Vector2(-xForce, yForce));
        }
    }
}
