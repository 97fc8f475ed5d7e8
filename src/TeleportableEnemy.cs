/*
 * Enemy that teleports behind the player instead of dying while it still has health. Die() sets
 * isTeleporting, retags the object Teleporting and plays the Teleport animation. Teleport moves it
 * teleportDistance to the other side of the player and plays Appear. ChangeTagToAppear and
 * SetNonTeleporting restore the Enemy tag and the flags. While isTeleporting is set, Update
 * neither walks nor registers the player.
 */
using UnityEngine;

public class TeleportableEnemy : EnemyScript {
    public float teleportDistance;
    public bool isTeleporting = false;
	void Update () 
    {
        detector.DrawRay(rayOrigion.position,currentDirection == "right"? Vector2.right: Vector2.left , attackLength);
        // moving.
        if (isRunning && !isAttacking && !isDie && !isTeleporting)
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;
        if (hits.Length > 1 && !isTeleporting) // if detect something.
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
    public void Teleport()
    {
        SoundManager.Instance.MakeTeleportSound();
        // Only x is placed relative to the player; the enemy keeps its own y, and z is set to 0.
        Vector3 leftOfPlayer = new Vector3(PlayerController.Instance.transform.position.x - teleportDistance, this.gameObject.transform.position.y, 0);
        Vector3 rightOfPlayer = new Vector3(PlayerController.Instance.transform.position.x + teleportDistance, this.gameObject.transform.position.y, 0);
        // Side "right" lands at player x minus teleportDistance; for example, player at 4 and
        // distance 1.5 give 2.5. It then turns 180 degrees on y, which reverses the local x that
        // Translate walks along, and its side becomes "left".
        if (currentSide == "right")
        {
            transform.position = leftOfPlayer;
            ChangeDirection("right");
            transform.rotation = Quaternion.Euler(new Vector3(0, 180f, 0));
            animator.Play("Appear");
            currentSide = "left";
            
        }
        else
        {
            transform.position = rightOfPlayer;
            animator.Play("Appear");
            ChangeDirection("left");
            transform.rotation = Quaternion.Euler(new Vector3(0, 0f, 0));
            currentSide = "right";
        }
    }

    public void ChangeTagToAppear()
    {
        this.gameObject.tag = "Enemy";
    }

    public void SetNonTeleporting()
    {
        isTeleporting = false;
        isAttacking = false;
    }

    public override void Die() // die by click button attack
    {
        float xForce = 220;
        float yForce = 300;

        if (isDie) return;
        --health;
        if (health > 0)
        {
            StopAllCoroutines();
            isTeleporting = true;
            animator.Play("Teleport");
            // The Teleporting tag replaces Enemy until ChangeTagToAppear sets it back.
            gameObject.tag = "Teleporting";
            return;
        }
        // base.Die() is EnemyScript.Die(). It takes that method's full death path, including
        // RealDie, because health is already zero or less.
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
