/*
 * Third-slot skill that plays its named animation and then spawns a projectile aimed along the
 * player's current direction, with a blast sound.
 */
using UnityEngine;

public class BuKhe : AbstractSkill3
{
    public string name;
    public GameObject skillEffect;
    public Transform skillTransform;

    public override void UseSkill()
    {
        // A skill already in progress blocks a new one before canUseSkill is even checked.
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

    public void GenBuKheSkillEffect()
    {
        GameObject skillObj = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        // SendMessage calls SetDirection on every component of the spawned object and expects at
        // least one receiver.
        skillObj.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
        SoundManager.Instance.MakeBlastSound();
    }

    public void MakeBlastSound()
    {
        SoundManager.Instance.MakeBlastSound();
    }
}
