using UnityEngine;

/// <summary>
/// Center skill that plays its skill sound before cancelling the other slots and starting its
/// animation. MakeWindSound plays the miss sound.
/// </summary>
public class IceSwordSkillCenter : SkillCenterScript
{
    public override void UseSkill()
    {
        if (PlayerController.Instance.canUseSkill)
        {
            SoundManager.Instance.MakeSkillSound();
            StopOtherSkillThread();
            animator.Play(name);
            PlayerController.Instance.UseSkill();
        }
    }

    public void MakeLightingSound()
    {
        SoundManager.Instance.MakeLightingSound();
    }

    public void MakeWindSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
}
