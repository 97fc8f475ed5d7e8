/*
 * Enemy that waits until Appear releases it. Until isAppear is true, Update neither walks nor
 * reacts to the player. Appear either plays SkillAttack, leaving isAppear false until
 * FinishSkillAttack sets it, or starts running at once. Shoot spawns skillObject at
 * spawmSkillPoint and hands it currentSide through SendMessage.
 */
using UnityEngine;

public class AppearableEnemy : EnemyScript 
{
    public GameObject skillObject;
    public Transform spawmSkillPoint;
    public bool isAppear = false;
    public float percent_skill_attack; // tan suat stand up and fastattack(tan su dung skill attack truoc khi chay toi)

    protected new void Awake()
    {
        base.Awake();
        // Random.value above 0.8 comes up in about one spawn in five, and gives that enemy 20%
        // more speed; for example, 2 becomes 2.4.
        if (Random.value > 0.8f)
        {
            moveSpeed = moveSpeed * 1.2f;
        }
    }

	void Update () 
    {
        detector.DrawRay(rayOrigion.position,currentDirection == "right"? Vector2.right: Vector2.left , attackLength);
        // moving.
        if (isRunning && !isAttacking && !isDie && isAppear)
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;
        // Hits are ignored before Appear, so isNearPlayer stays false and no Attack can start.
        if (hits.Length > 1 && isAppear) // if detect something.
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
	
    public void Appear()
    {
        if (isDie) return;
        // Going by the code, percent_skill_attack is the chance to run straight in. With 0.7, a
        // roll above 0.7 (about 30%) plays SkillAttack instead.
        if (Random.value > percent_skill_attack)
        {
            animator.Play("SkillAttack");
        }
        else
        {
            isAppear = true;
            animator.Play("Running");
        }
    }

    public void FinishSkillAttack()
    {
        animator.Play("Running");
        isAppear = true;
    }

    public void Shoot()
    {
        GameObject newSkill = Instantiate(skillObject, spawmSkillPoint.position, spawmSkillPoint.rotation) as GameObject;
        // SendMessage reaches a SetSide method on any component of the new object, such as
        // EnemyScript.SetSide, which also points currentDirection the other way.
        newSkill.SendMessage("SetSide", currentSide);
    }
}
