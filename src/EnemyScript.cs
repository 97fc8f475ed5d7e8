/*
 * Melee enemy behaviour that the other enemy types build on. Each frame Update walks along x while
 * running, casts a ray of attackLength toward currentDirection and, when the player is on it,
 * stops and calls Attack. Attack plays the Attack animation and starts AutoReturnToIdle, which
 * keeps isAttacking true until its waits pass. CastAttack recasts the ray and kills the player.
 * The Die variants reduce health, then stun or kill, drop an item and knock the body away
 * according to currentSide.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : AbstractEnemyScript
{
    public Transform rayOrigion;
    public bool isDie = false;
    public float moveSpeed;
    public bool isRunning;
    public bool isNearPlayer;
    public float attackLength;
    public float smallDelayAfterAttack; // attack --> ( smallDelayAfterAttack ) second --> IDLE
    
    public bool isAttacking = false;
    /// <summary>
    /// Holds the AutoReturnToIdle that is running, so GetHit can stop that exact coroutine before
    /// starting a new one.
    /// </summary>
    protected IEnumerator autoReturnIdle;
    /// <summary>
    /// Reset before every scan. If no Player hit sets it, the enemy goes back to running.
    /// </summary>
    protected bool checkNearPlayer;
    public int health = 1;
    public string currentDirection = "right";
    /// <summary>
    /// SetSide keeps currentDirection opposite to currentSide. The ray uses currentDirection, while
    /// knockback and the player's Die use currentSide.
    /// </summary>
    public string currentSide = "right";   

    private string originalDirection;
    public bool isStun = false;

    public float delayToReturnIdle = 0.3f;


    public static float DELAY_TO_RETURN_IDLE = 0.3f;
    // Update is called once per frame
    void Update ()
    {
        detector.DrawRay(rayOrigion.position, currentDirection == "right"? Vector2.right: Vector2.left, attackLength);
        // moving.
        if(isRunning && !isAttacking && !isDie)
        {
            // Translate moves along local x, so the world direction of the walk follows the
            // object's rotation, not currentDirection.
            transform.Translate(new Vector2(moveSpeed*Time.deltaTime, 0));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;
        // A single hit is ignored; tags are checked only when the ray returns at least two.
        if(hits.Length > 1) // if detect something.
        {
            foreach (RaycastHit2D h in hits)
            {
                if( h.collider.tag == "Player")
                {
                    isRunning = false;
                    isNearPlayer = true;
                    checkNearPlayer = true;
                    break;
                }
            }
        }
        if(checkNearPlayer == false)
        {
            isNearPlayer = false;
            isRunning = true;
        }

        // A stunned enemy starts no new attack until EndStun clears isStun.
        if(isNearPlayer && !isAttacking && !isDie && !isStun)
        {
            Attack();
        }


	}

    protected void Attack()
    {
        
        // Set before the coroutine starts, so the next Update does not call Attack again while the
        // animation plays.
        isAttacking = true;
        animator.Play("Attack");
        autoReturnIdle = AutoReturnToIdle();
        StartCoroutine(autoReturnIdle);
    }

    public void CastAttack() // in Animation attack
    {
        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        // The ray is cast again at the moment of the strike, so a player who left attackLength
        // since Attack began is not hit.
        if (hits.Length > 1) // if detect something.
        {
            foreach (RaycastHit2D h in hits)
            {
                if (h.collider.tag == "Player")
                {
                    SoundManager.Instance.MakeRandomHitSound();
                    // Any collider tagged Player is expected to carry an AbstractPlayerController,
                    // which receives the side the blow came from.
                    h.collider.gameObject.GetComponent<AbstractPlayerController>().Die(currentSide);
                    break;
                }
            }
        }
    }

    // xac dinh khi quai ket thuc animation dang chay thi khong tro ve idle ngay , phai cho (smallDelayAfterAttack) giay
    protected IEnumerator AutoReturnToIdle()
    {
        // Timeline: wait smallDelayAfterAttack, play Idle, then wait delayToReturnIdle -
        // DELAY_TO_RETURN_IDLE more. With the default 0.3, that second wait is zero.
        yield return new WaitForSeconds(smallDelayAfterAttack);
        animator.Play("Idle");
        yield return new WaitForSeconds(delayToReturnIdle - DELAY_TO_RETURN_IDLE);
        // Only after both waits can Update start another Attack.
        isAttacking = false;

        // If the player is still in range, the next Update calls Attack and replaces Idle.
        // Otherwise the run animation resumes.
        if(!isNearPlayer)
            animator.Play("Running");
        

    }

    /// <summary>
    /// Each call takes one health, and nothing else happens while health stays above zero. At zero
    /// it stops coroutines, retags the object Enemy_Die, drops an item and pushes the body with the
    /// caller's forces. It does not call RealDie.
    /// </summary>
    public override void Die(float xForce, float yForce)
    {
        base.Die();
        if (isDie) return;
        --health;
        if (health > 0)
            return;
        StopAllCoroutines();
        isDie = true;
        gameObject.tag = "Enemy_Die";

        GetComponent<ItemDrop>().DropItem();

        // The body turns away from currentSide, and the sign of x follows it. Side "right" pushes
        // by +xForce, and side "left" by -xForce, so 220 becomes -220.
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

    /// <summary>
    /// Worked example with health 2. The first call drops health to 1, sets isStun and plays
    /// GetHit. Because coroutines stop, isAttacking keeps its value until EndStun. The second call
    /// reaches 0 and dies with forces 220 and 300, then calls RealDie.
    /// </summary>
    public override void Die() // die by click button attack
    {
        base.Die();
        float xForce = 220;
        float yForce = 300;

        if (isDie) return;
        --health;
        if (health > 0)
        {
            isStun = true;
            StopAllCoroutines();
            animator.Play("GetHit");
            return;
        }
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
        // Runs once per enemy, since any later call returns at the isDie check.
        RealDie();
    }
    /// <summary>
    /// Ignores remaining health, so any living enemy dies in one call, with the same drop,
    /// knockback and RealDie as Die().
    /// </summary>
    public override void DieBySkill()
    {
        base.Die();
        float xForce = 220;
        float yForce = 300;

        if (isDie) return;
        health = 0; // chac chan phai chet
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
        RealDie();
    }

    public void GetHit()
    {
        // Stops the pending return-to-idle from the last Attack and restarts the whole timeline,
        // so GetHit gets the same waits before Running resumes.
        StopCoroutine(autoReturnIdle);
        animator.Play("GetHit");
        autoReturnIdle = AutoReturnToIdle();
        StartCoroutine(autoReturnIdle);
    }

    /// <summary>
    /// Slides the enemy 1 unit toward currentSide at 10 units per second; for example, x 3 with
    /// side "left" heads to 2. It then waits 0.2 s, plays Idle if still alive, and waits 0.5 s
    /// more. No flags change.
    /// </summary>
    public IEnumerator PullBack()
    {
       
        float curX = transform.position.x;
        float deltaX;
        if (currentSide == "left")
            deltaX = -1;
        else deltaX = 1;
        Vector2 targetPoint = new Vector2(curX + deltaX, transform.position.y);
        while( currentSide == "left" ? transform.position.x > targetPoint.x : transform.position.x < targetPoint.x && !isDie)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPoint, 10 * Time.deltaTime);
            yield return null;
        }
        yield return new WaitForSeconds(0.2f);
        if(isDie == false)
            animator.Play("Idle");
        yield return new WaitForSeconds(0.5f);
        
    }

    protected void ChangeDirection(string direction)
    {
        if(currentDirection == direction)
            return;
        currentDirection = direction;
    }

    /// <summary>
    /// Side "right" makes the enemy face and cast left; any other value makes it face right.
    /// </summary>
    public void SetSide(string side)
    {
        currentSide = side;
        if (side == "right")
            currentDirection = "left";
        else currentDirection = "right";
    }

    /// <summary>
    /// Hides the empty base MulSpeed rather than overriding it, so a call through an
    /// AbstractEnemyScript reference runs the empty one. For example, 2 with ratio 0.5 becomes 1.
    /// </summary>
    public void MulSpeed(float ratio)
    {
        moveSpeed *= ratio;
    }

    /// <summary>
    /// Also clears isAttacking, because Die() stopped the AutoReturnToIdle that would otherwise
    /// have cleared it.
    /// </summary>
    public void EndStun() // khi ket thuc no pha
    {
        isStun = false;
        isAttacking = false;
    }
}
