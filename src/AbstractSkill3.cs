/*
 * Base component for the third skill slot. Subclasses override UseSkill and the turn methods and
 * use the protected Animator, while the idle-return coroutine clears the player's skill flag
 * before waiting.
 */
using UnityEngine;
using System.Collections;

public class AbstractSkill3 : MonoBehaviour {
    public static AbstractSkill3 instance;
    protected Animator animator;
    public float delayToReturnIdle = 0.0f;

    public void Awake()
    {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void TurnLeft()
    {
    }

    public virtual void TurnRight()
    {
    }

    public virtual void UseSkill()
    {
    }

    public IEnumerator AutoReturnIdleAfterSkill3()
    {
        Skill3ButtonsControl.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        // Also cancels the player's own pending Idle return and resets its delay to the miss
        // value, so only this coroutine brings the player back to Idle.
        PlayerController.Instance.StopAutoReturnThread();
        yield return new WaitForSeconds(delayToReturnIdle);
        animator.Play("Idle");
    }

    public void StopOtherSkillThread()
    {
        AbstractSkill1.instance.StopAllCoroutines();
        AbstractSkill2.instance.StopAllCoroutines();
        AbstractSkillCenter.instance.StopAllCoroutines();
    }

    public void RefreshSkill3Btn()
    {
        Skill3ButtonsControl.instance.Refresh();
    }
}
