/*
 * Center skill that runs a timed combo. UseSkill starts the opening clip and a FinishCombo timer,
 * and ChangeToLoop switches to the looping clip and lets taps turn the player. CastComboAttack
 * kills enemies along a ray each time it runs. After skillTime the end clip plays unless the
 * player has died.
 */
using UnityEngine;
using System.Collections;


public class BuuCombo : AbstractSkillCenter
{

    public string name;
    public float skillTime;
    /// <summary>
    /// Gates Update: taps turn the player only while this is true.
    /// </summary>
    public bool isUsingCombo;
    public float comboAttackLength;
    RaycastHit2D[] hits;

    void Update()
    {
        if (isUsingCombo && Input.GetMouseButtonDown(0))
        {
            // Taps in the bottom fifth of the screen and taps while paused are ignored; with a
            // height of 1080 only taps above y = 216 count.
            if (Input.mousePosition.y > Screen.height / 5
                && GameStateManager.Instance().gameState != GameState.Paused)
            {
                if (Input.mousePosition.x > Screen.width / 2)
                {
                    PlayerController.Instance.ChangeDirection("right");
                }

                // A tap exactly at the midpoint, such as x = 960 on a 1920-wide screen, matches
                // neither side and leaves the direction unchanged.
                if (Input.mousePosition.x < Screen.width / 2)
                {
                    PlayerController.Instance.ChangeDirection("left");
                }
            }
        }
    }

    public void CastComboAttack()
    {
        DetectorCollision.Instance.DrawRay(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, comboAttackLength);
        bool isHit = false;
        hits = DetectorCollision.Instance.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, comboAttackLength);
        // Enemies are processed only when there are at least two ray hits; with one hit or none,
        // only the miss sound plays.
        if (hits.Length > 1)
        {
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Enemy")
                {
                    SoundManager.Instance.MakeRandomHitSound();
                    SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
                    hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                    if (!isHit)
                    {
                        isHit = true;
                    }
                }
            }
        }

        else
        {
            SoundManager.Instance.MakeMissSound();
        }

    }

    public override void UseSkill()
    {
        // Only canUseSkill is checked here, so this can start while the player is marked as using
        // a skill.
        if (PlayerController.Instance.canUseSkill)
        {
            StopOtherSkillThread();
            animator.Play(name);
            SoundManager.Instance.MakeSkillSound();
            PlayerController.Instance.UseSkill();
            // Started by name, so the timer runs on this component and a numbered slot's
            // StopOtherSkillThread cancels it.
            StartCoroutine("FinishCombo");
        }
    }

    public void ChangeToLoop()
    {
        if (!PlayerController.Instance.isDie)
        {
            animator.Play("Skill3");
            isUsingCombo = true;
        }
    }

    public void SetFinishCombo()
    {
        isUsingCombo = false;
    }

    public void SetStartCombo()
    {
        isUsingCombo = true;
    }

    public IEnumerator FinishCombo()
    {
        yield return new WaitForSeconds(skillTime);
        if (!PlayerController.Instance.isDie)
        {
            animator.Play("Skill3End");
            SoundManager.Instance.MakeBlastSound();
        }
    }


}
