/*
 * First-slot skill that reuses one fireball object instead of spawning a new one. It moves the
 * object to the left or right anchor, faces it that way and activates it.
 */
using UnityEngine;

public class EriorSkill1 : AbstractSkill1
{
    public string name;
    public GameObject fireBallObject;
    public Transform pointLeft;
    public Transform pointRight;

    public override void UseSkill()
    {
        if (PlayerController.Instance.isUsingSkill)
        {
            return;
        }
        if (PlayerController.Instance.canUseSkill)
        {
            StopOtherSkillThread();
            animator.Play(name);
            PlayerController.Instance.UseSkill();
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
            // A 180-degree turn about Y mirrors the fireball so it faces left.
            fireBallObject.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
        }
        else
        {
            // Any direction other than "left" uses the right anchor and no rotation.
            fireBallObject.transform.position = pointRight.position;
            fireBallObject.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        }
        // If the object is already active, this call only moves it; Unity does not rerun OnEnable.
        fireBallObject.SetActive(true);
    }

    public void MakeLightingSound()
    {
        SoundManager.Instance.MakeLightingSound();
    }

}
