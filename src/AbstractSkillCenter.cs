/*
 * Base component for the center skill, which has no turn methods. It keeps the same
 * static-instance, Animator and idle-return pattern as the three numbered slots.
 */
using UnityEngine;
using System.Collections;

public class AbstractSkillCenter : MonoBehaviour {
    public static AbstractSkillCenter instance;
    protected Animator animator;
    public float delayToReturnIdle = 0.0f;

    public void Awake()
    {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void UseSkill()
    {
    }

    public IEnumerator AutoReturnIdleAfterSkillCenter()
    {
        SkillCenterButton.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.StopAutoReturnThread();
        yield return new WaitForSeconds(delayToReturnIdle);
        animator.Play("Idle");
    }

    /// <summary>
    /// Cancels the three numbered slots only, so this component's own coroutines keep running.
    /// </summary>
    public void StopOtherSkillThread()
    {
        AbstractSkill1.instance.StopAllCoroutines();
        AbstractSkill2.instance.StopAllCoroutines();
        AbstractSkill3.instance.StopAllCoroutines();
    }
}
