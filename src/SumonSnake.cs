/*
 * Plays the named animation and the skill sound when the player is not already in a skill and may
 * use one. GenSnake then places the snake object at the anchor for the current facing, mirrors it
 * about y when facing left, and activates it.
 */
using UnityEngine;

public class SumonSnake : AbstractSkill2 {

	public string name;
	public GameObject snake;
	public Transform pointLeft;
	public Transform pointRight;
	
	public override void UseSkill(){
		if(PlayerController.Instance.isUsingSkill){
			return;
		}
		if(PlayerController.Instance.canUseSkill){
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			SoundManager.Instance.MakeSkillSound();
		}
	}
	
	public override void TurnLeft ()
	{
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight ()
	{
		PlayerController.Instance.ChangeDirection("right");
	}

	public void MakeFireSound(){
		SoundManager.Instance.MakeFireSound();
	}

	public void GenSnake(){
		if(PlayerController.Instance.currentDirection == "left"){
			snake.transform.position = pointLeft.position;
			snake.transform.rotation = Quaternion.Euler(0,180,0);
		}
		else{
			snake.transform.position = pointRight.position;
			snake.transform.rotation = Quaternion.Euler(0,0,0);
		}
		snake.SetActive(true);
	}
}
