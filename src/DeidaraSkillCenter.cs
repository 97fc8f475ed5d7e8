/*
 * Center skill that spawns a bomb at the skill transform and toggles canGetHit, so
 * PlayerController.Die returns early between Dissappear and Appear.
 */
using UnityEngine;

public class DeidaraSkillCenter : SkillCenterScript
{
    public GameObject skillEffect;
    public Transform skillTransform;

    public void InitBomb()
    {
        SoundManager.Instance.MakeLightingSound();
        Instantiate(skillEffect, skillTransform.position, skillTransform.rotation);
    }

    public void Dissappear()
    {
        // A BlinkOut still running sets canGetHit back to true when it ends.
        PlayerController.Instance.canGetHit = false;
    }

    public void Appear()
    {
        PlayerController.Instance.canGetHit = true;
    }
}
