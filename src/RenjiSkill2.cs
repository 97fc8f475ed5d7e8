/*
 * Plays the named animation and the skill sound when skills are allowed. ShowWeapon then puts the
 * weapon at the anchor for the current facing, mirrors it about y for left, activates it, and
 * sends the facing string to its SetDirection handler.
 */
using UnityEngine;

public class RenjiSkill2 : AbstractSkill3 {
	public string name;
	public Transform pointLeft;
	public Transform pointRight;
	public GameObject weapon;
	
	public override void UseSkill(){
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			SoundManager.Instance.MakeSkillSound();
		}
	}

	public void ShowWeapon(){
		if(PlayerController.Instance.currentDirection == "left"){
			weapon.transform.position = pointLeft.position;
			weapon.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			weapon.transform.position = pointRight.position;
			weapon.transform.rotation = Quaternion.Euler(0,0,0);
		}
		weapon.SetActive(true);
		// With the default SendMessage options a receiver is required, so Unity logs an error if
		// nothing on the weapon handles SetDirection.
		weapon.SendMessage("SetDirection",PlayerController.Instance.currentDirection);
	}
	
	public override void TurnLeft ()
	{
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight ()
	{
		PlayerController.Instance.ChangeDirection("right");
	}
}
