/*
 * Third-slot skill that starts its animation and skill sound when the player is free and allowed
 * to act. It also handles turning and a throw sound that uses the miss sound.
 */
using UnityEngine;

public class IchigoSkill3 : AbstractSkill3
{
    public string name;
    public GameObject skillEffect;
    public Transform skillTransform;

    public override void UseSkill()
    {
        if (PlayerController.Instance.isUsingSkill)
        {
            return;
        }
        if (PlayerController.Instance.canUseSkill)
        {
            // Cancelling the other slots first keeps their Idle timers from interrupting this
            // clip.
            StopOtherSkillThread();
            animator.Play(name);
            PlayerController.Instance.UseSkill();
            SoundManager.Instance.MakeSkillSound();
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

    public void MakeThrowSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
}
