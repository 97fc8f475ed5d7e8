/*
 * Second-slot skill that refuses to start while another skill is in use. It plays its animation
 * and later spawns a projectile that is told the player's direction; the blast sound is played by
 * its own method.
 */
using UnityEngine;

public class ErioSkill2 : AbstractSkill2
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
            StopOtherSkillThread();
            animator.Play(name);
            // Setting the player's isUsingSkill blocks MoveLeft, MoveRight and the guarded skills
            // until it is cleared again.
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

    public void GenErioSkillEffect()
    {
        GameObject skillObj =  Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        skillObj.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
    }

    public void MakeBlastSound()
    {
        SoundManager.Instance.MakeBlastSound();
    }
}
