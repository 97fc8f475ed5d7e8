/*
 * First-slot skill that plays its named animation when allowed. On GenSkillEffect it plays a sword
 * sound and spawns its effect at the skill transform without setting a direction.
 */
using UnityEngine;

public class ChemBangSkill : AbstractSkill1
{
    public string name;
    public GameObject skillEffect;
    public Transform skillTransform;

    public override void UseSkill()
    {
        // There is no isUsingSkill guard here; only canUseSkill decides.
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
        SoundManager.Instance.MakeSwordSound();
        Instantiate(skillEffect, skillTransform.position, skillTransform.rotation);
    }
}
