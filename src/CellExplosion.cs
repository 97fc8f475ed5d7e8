using UnityEngine;

/// <summary>
/// Center skill that plays its animation, toggles a companion object and an explosion object, and
/// marks the player dead between Dissappear and Appear.
/// </summary>
public class CellExplosion : SkillCenterScript
{
    public bool isExplosion;
    public GameObject explosionObject;
    public GameObject cellAsura;

    public void ChangeToExplosion()
    {
        animator.Play("Explosion");
    }

    public override void UseSkill()
    {
        if (PlayerController.Instance.canUseSkill)
        {
            StopOtherSkillThread();
            animator.Play(name);
            PlayerController.Instance.UseSkill();
            SoundManager.Instance.MakeSkillSound();
        }
    }

    public void ShowAsura()
    {
        cellAsura.SetActive(true);
    }

    public void HideAsura()
    {
        cellAsura.SetActive(false);
    }

    public void Dissappear()
    {
        // While isDie is true, PlayerController.Die returns without damage and MoveLeft and
        // MoveRight do nothing, until Appear clears the flag.
        PlayerController.Instance.isDie = true;
    }

    public void StartExplosion()
    {
        explosionObject.SetActive(true);
        SoundManager.Instance.MakeSusanooAttackSound();
    }

    public void Appear()
    {
        PlayerController.Instance.isDie = false;
    }

}
