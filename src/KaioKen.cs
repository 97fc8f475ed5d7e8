/*
 * Center skill built from a timed animation chain. UseSkill starts the opening clip; ChangeToLoop
 * waits delayToLoop, plays Loop and starts ChangeToEnd, which waits skillTime and plays End.
 * SumonCircle and HideCircle show and hide the aura and track a local flag, and HideCircle also
 * refreshes the center button.
 */
using UnityEngine;
using System.Collections;

public class KaioKen : AbstractSkillCenter
{
    public string name;
    public GameObject saura;
    public GameObject hitEffect;
    public Transform skillTransform;
    public float delayToLoop;

    public float skillTime;
    /// <summary>
    /// This flag belongs to this component and is separate from PlayerController.isUsingSkill.
    /// </summary>
    public bool isUsingSkill;
    DetectorCollision detector;
    protected RaycastHit2D[] hits;
    public float skillAttackLength;
    public SkillCenterButton centerButton;

    public void SumonCircle()
    {
        saura.SetActive(true);
        isUsingSkill = true;
    }

    public void HideCircle()
    {
        saura.SetActive(false);
        isUsingSkill = false;
        centerButton.Refresh();
    }

    public void ShowHitEffect()
    {
        hitEffect.SetActive(true);
    }

    public void HideHitEffect()
    {
        hitEffect.SetActive(false);
    }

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
            SoundManager.Instance.MakeSkillSound();
        }
    }

    public IEnumerator ChangeToLoop()
    {
        yield return new WaitForSeconds(delayToLoop);
        animator.Play("Loop");
        // With delayToLoop 0.5 and skillTime 3, End plays about 3.5 seconds after ChangeToLoop
        // starts. A numbered slot's StopOtherSkillThread or the player's StopAllSkillThread stops
        // both waits.
        StartCoroutine(ChangeToEnd());
    }

    public IEnumerator ChangeToEnd()
    {
        yield return new WaitForSeconds(skillTime);
        animator.Play("End");
    }

    public void MakeSkillSound()
    {
        SoundManager.Instance.MakeSkillSound();
    }

    public void MakeBatQuaiHitSound()
    {
        SoundManager.Instance.MakeMissSound();
    }

    public void MakeBatQuaiFinishSound()
    {
        SoundManager.Instance.MakeSusanooAttackSound();
    }

    /// <summary>
    /// Hides the hit effect and the aura, which also clears the local flag and refreshes the
    /// button.
    /// </summary>
    public void HideEffectWhenDie()
    {
        HideHitEffect();
        HideCircle();
    }
}
