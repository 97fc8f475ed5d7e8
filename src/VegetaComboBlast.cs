/*
 * Runs a timed combo skill: UseSkill starts its animation and sets isUsingSkill until
 * FinishSkillComboBlast clears it after skillTime seconds. While the flag is set, taps turn the
 * player. GenSmallBlast spawns blasts facing the player's current direction.
 */
using UnityEngine;
using System.Collections;

public class VegetaComboBlast : AbstractSkillCenter {
	
	public string name;
	public GameObject smallBlast;
	public Transform skillTransform;
	public float skillTime;
	public bool isUsingSkill;

	void Update()
	{
		if (isUsingSkill)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// Ignores taps in the bottom fifth of the screen: with a height of 1920, the
				// cutoff is 384 pixels. A tap exactly at mid-width turns neither way.
				if (Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused)
				{
					if (Input.mousePosition.x > Screen.width / 2)
					{
						PlayerController.Instance.ChangeDirection("right");
					}

					if (Input.mousePosition.x < Screen.width / 2)
					{
						PlayerController.Instance.ChangeDirection("left");
					}
				}
			}
		}
	}

	public void GenSmallBlast()
	{
		GameObject blast = Instantiate (smallBlast, skillTransform.position, skillTransform.rotation) as GameObject;
		blast.SendMessage("SetDirection", PlayerController.Instance.currentDirection);
		SoundManager.Instance.MakeBlastSound();
	}

	public override void UseSkill()
	{
		if (PlayerController.Instance.canUseSkill)
		{
			StopOtherSkillThread();
			animator.Play(name);
			PlayerController.Instance.UseSkill();
			isUsingSkill = true;
			StartCoroutine("FinishSkillComboBlast");
			SoundManager.Instance.MakeSkillSound();
		}
	}

	public IEnumerator FinishSkillComboBlast()
	{
		yield return new WaitForSeconds(skillTime);
		isUsingSkill = false;
		animator.Play("FinishCombo");
	}
}
