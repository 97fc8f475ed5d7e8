/*
 * First-slot fireball skill. UseSkill starts the animation and MakeKatunSound when the player is
 * free. GenSkillEffect places the single reusable fireball at the anchor on the facing side and
 * activates it.
 */
using UnityEngine;

public class FireBallSkill : AbstractSkill1
{
    public string name;
    public GameObject fireBallObject;
    public Transform pointLeft;
    public Transform pointRight;

    public override void UseSkill()
    {
        // Returns before canUseSkill is read, so a skill that is already running always takes
        // precedence.
        if (PlayerController.Instance.isUsingSkill)
        {
            return;
        }
        if (PlayerController.Instance.canUseSkill)
        {
            StopOtherSkillThread();
            animator.Play(name);
            PlayerController.Instance.UseSkill();
            SoundManager.Instance.MakeKatunSound();
        }
    }

    public override void TurnLeft()
    {
        PlayerController.Instance.ChangeDirection("left");
    }

    public override void TurnRight()
    {
        PlayerController.Instance.ChangeDirection("right");
    }

    public void GenSkillEffect()
    {
        if (PlayerController.Instance.currentDirection == "left")
        {
            fireBallObject.transform.position = pointLeft.position;
            // Facing left uses the left anchor turned 180 degrees about Y; every other direction
            // uses the right anchor unrotated.
            fireBallObject.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
        }
        else
        {
            fireBallObject.transform.position = pointRight.position;
            fireBallObject.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        }
        fireBallObject.SetActive(true);
    }

    public void MakeFireSound()
    {
        SoundManager.Instance.MakeFireSound();
    }

    public void MakeLightingSound()
    {
        SoundManager.Instance.MakeLightingSound();
    }
}
