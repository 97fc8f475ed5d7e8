/*
 * Player variant that, when hit, may spend the center special skill instead of taking damage.
 */
using UnityEngine;

public class AutoDefPlayerController : PlayerController
{
    public float percentUseSpecialSkill;

    public override void Die(string directionOfAttack)
    {
        if (!canGetHit)
            return;
        // Random.value lies in [0,1], so a percentUseSpecialSkill of 0.3 dodges about 30% of hits
        // while the skill is ready. This check runs before the isDie check.
        if(SkillCenterButton.instance.canUseSkill && Random.value < percentUseSpecialSkill)
        {
            SkillCenterButton.instance.UseSkill();
            return;
        }


        float xDieForce = 220f;
        float yDieForce = 300f;

        if (isDie)
            return;
        currentHealth--;
        UpdateHealthBar();
        SpecialEffectsHelper.Instance.GenRandomEffect(gameObject);
        if (currentHealth > 0)
        {
            StartCoroutine(BlinkOut());
        }
        else
        {

            isDie = true;
            StopAllCoroutines();
            StopAllSkillThread();
            // A hit from the right turns the player to face right and throws it left and up with
            // (-220, 300). A hit from any other direction is the mirror image.
            if (directionOfAttack == "right")
            {
                ChangeDirection("right");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-xDieForce, yDieForce));
            }
            else
            {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(xDieForce, yDieForce));
            }
            GameController.Instance.StartCoroutine("GameOver");
        }
    }

}
