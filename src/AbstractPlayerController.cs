/*
 * Base player behaviour that cycles through numbered attack animations, walks toward a target
 * while probing ahead for enemies, and faces left or right by rotating the transform. Awake caches
 * the Animator, Rigidbody2D and DetectorCollision on the same object, so Move and Attack need
 * those components present. The Die overloads are empty hooks for subclasses.
 */
using UnityEngine;
using System.Collections;

public class AbstractPlayerController : MonoBehaviour {
	
	protected Animator animator;
	protected Rigidbody2D rig2D;
	public float moveSpeed;
	public float distanceMove;
	public float attackLength;
    public int maxTypeAttack;
    public int currentTypeAttack;
    public string currentDirection = "right";
    protected RaycastHit2D[] hits;
    protected DetectorCollision detector;

	// Use this for initialization
	protected void Awake () {
		animator = GetComponent<Animator> ();
		rig2D = GetComponent<Rigidbody2D> ();
        // Attack numbering starts at 1, and the cycle runs from 1 to maxTypeAttack.
        currentTypeAttack = 1;
        detector = GetComponent<DetectorCollision>();
	}

    protected void Start() {
       
    }

    protected void Update() {

    }
	
    /// <summary>
    /// Plays "Attack" plus the current number, then advances it and wraps: with maxTypeAttack 3 the
    /// sequence is Attack1, Attack2, Attack3, Attack1. If maxTypeAttack is below 1, the number
    /// resets to 1 after every call.
    /// </summary>
    public void Attack() {
        animator.Play("Attack" + currentTypeAttack);
        currentTypeAttack = currentTypeAttack + 1;
        if (currentTypeAttack > maxTypeAttack)
            currentTypeAttack = 1;
    }

    /// <summary>
    /// Coroutine that steps toward the target each frame at moveSpeed units per second and casts
    /// ahead by attackLength in the facing direction after each step. If more than one hit comes
    /// back and any is tagged Enemy, it attacks and stops early. Otherwise it attacks once on
    /// arrival, so a Move that runs to the end makes exactly one Attack.
    /// </summary>
    public IEnumerator Move(Vector2 target) 
    {
        bool stopMove = false;
        bool hasAttacked = false;
        while (Vector2.Distance(gameObject.transform.position, target) > 0 && !stopMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
            hits = detector.DetectedCollision(transform.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
            if (hits.Length > 1)
            {
                foreach(RaycastHit2D hit in hits)
                {
                    if(hit.collider.tag == "Enemy")
                    {
                        Attack();
                        hasAttacked = true;
                        stopMove = true;
                        break;
                    }
                }
            }
            yield return null;
        }

        if(!hasAttacked)
            Attack();
    }

    public virtual void Die(string directionOfAttack, float xForce, float yForce) { }

    public virtual void Die(string directionOfAttack) { }

    /// <summary>
    /// Repeated requests for the current direction are ignored. "right" means no rotation and
    /// "left" a 180 degree turn about Y. Any other string is stored without rotating.
    /// </summary>
    public void ChangeDirection(string direction)
    {
        if (currentDirection == direction)
            return;
        if (direction == "right")
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        if (direction == "left")
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

        currentDirection = direction;
    }	
}
