/*
 * Second-slot version of the bomb throw. It has the same canUseSkill check and the same left and
 * right turning, and its spawned bomb receives the player's direction through SetDirection.
 */
using UnityEngine;

public class DeidaraThrowBomb2 : AbstractSkill2
{
    public string name;
    public GameObject skillEffect;
    public Transform skillTransform;

    public override void UseSkill()
    {
        if (PlayerController.Instance.canUseSkill)
        {
            // Cancels the other slots' coroutines before playing, so their pending Idle returns
            // cannot cut this animation short.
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

    public void GenSkill2Effect()
    {
        SoundManager.Instance.MakeMissSound();
        GameObject skillObj = Instantiate(skillEffect, skillTransform.position, skillTransform.rotation) as GameObject;
        skillObj.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
    }
}
