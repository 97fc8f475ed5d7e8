/*
 * Base component for the first skill slot. It exposes the last awakened instance through a static
 * field and caches the Animator for subclasses. It also provides the coroutine that hands control
 * back to the player before returning to Idle.
 */
using UnityEngine;
using System.Collections;

public class AbstractSkill1 : MonoBehaviour
{
    public static AbstractSkill1 instance;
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



    public IEnumerator AutoReturnIdleAfterSkill1()
    {
        Skill1ButtonsControl.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.StopAutoReturnThread();
        yield return new WaitForSeconds(delayToReturnIdle);
        animator.Play("Idle");
    }

    /// <summary>
    /// Needs the other three slot instances to have awoken. It stops only the coroutines those
    /// components started themselves.
    /// </summary>
    public void StopOtherSkillThread()
    {
        AbstractSkill2.instance.StopAllCoroutines();
        AbstractSkill3.instance.StopAllCoroutines();
        AbstractSkillCenter.instance.StopAllCoroutines();
    }

    public void RefreshSkill1Btn()
    {
        Skill1ButtonsControl.instance.Refresh();
    }
}
