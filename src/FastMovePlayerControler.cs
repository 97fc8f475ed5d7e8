/*
 * Extends PlayerController with a fast-move state. Transform raises speed, step distance and
 * attack reach, shows a counter and tints the sprite; FinishTransform puts back fixed base values.
 * The move overrides choose the ordinary or fast animation from that state and start the Move
 * coroutine toward a point one step to the side.
 */
using UnityEngine;

public class FastMovePlayerControler : PlayerController {
    public bool isInFastMoveState = false;

    public GameObject counter;

    public float FastMoveSpeed = 10;
    public float expandDistanceMove = 3;
    public float expandAttackLength = 1.2f;

    public Color32 redColor;
    public Color32 yellowColor;

    public void Transform()
    {
        isInFastMoveState = true;
        moveSpeed = FastMoveSpeed;
        distanceMove = expandDistanceMove;
        attackLength = expandAttackLength;

        counter.SetActive(true);
        this.GetComponent<SpriteRenderer>().color = redColor;
    }

    public void FinishTransform()
    {
        isInFastMoveState = false;
        // Restores fixed numbers (5, 1, 0.8) rather than values saved in Transform, so these must
        // be kept in step with the base stats if those change.
        moveSpeed = 5;
        distanceMove = 1;
        attackLength = 0.8f;

        this.GetComponent<SpriteRenderer>().color = yellowColor;
    }

    public override void MoveRight()
    {
        // A move already in progress ignores new input; isUsingSkill is set below and must be
        // cleared by other code before the next move can start.
        if (isUsingSkill)
        {
            return;
        }

        if (!isAttacking && !isDie)
        {
            isUsingSkill = true;
            StopAutoReturnThread();

            StopAllSkillThread();

            if (!isInFastMoveState)
            {
                animator.Play("Move");
            }
            else
            {
                SoundManager.Instance.MakeTeleportSound();
                animator.Play("FastMove");
            }

            isAttacking = true;
            ChangeDirection("right");
            // With distanceMove 1 at x = 2 the target is x = 3; in the fast state, distanceMove 3
            // makes it x = 5.
            Vector2 target = new Vector2(transform.position.x + distanceMove, transform.position.y);
            StartCoroutine("Move", target);
        }
    }

    public override void MoveLeft()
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

            if (!isInFastMoveState)
            {
                animator.Play("Move");
            }
            else
            {
                SoundManager.Instance.MakeTeleportSound();
                animator.Play("FastMove");
            }

            isAttacking = true;
            ChangeDirection("left");
            Vector2 target = new Vector2(transform.position.x - distanceMove, transform.position.y);
            StartCoroutine("Move", target);
        }
    }

    /// <summary>
    /// Ends a skill without the automatic return: it clears isUsingSkill so moves are accepted
    /// again, cancels the pending return and plays Idle.
    /// </summary>
    public void DumbAutoReturnAfterSkillCenter()
    {
        isUsingSkill = false;
        StopAutoReturnThread();
        animator.Play("Idle");
    }
}
