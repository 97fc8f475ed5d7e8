/*
 * Left and right trigger for skill 2. While isRunningCoolDown is set and coolTime is positive,
 * Update subtracts the frame time, sets the overlay fill to the remaining fraction and enables the
 * skill once the timer reaches zero. UseSkillLeft and UseSKillRight share the same guards, then
 * turn and fire AbstractSkill2 and have Skill2ButtonsControl lock and reset both buttons.
 */
using UnityEngine;

public class Skill2Button : AbstractButtonSkill {

    public UnityEngine.UI.Image foreGround;
    public bool canUseSkill;
    public bool isActive = true;
    public bool isRunningCoolDown = true;

    // Use this for initialization
    void Start()
    {
        coolTime = coolTimeMax;
        foreGround.fillAmount = 1;
    }

    // Update is called once per frame
    void Update()
    {

        if (isRunningCoolDown && coolTime > 0)
        {
			coolTime -= Time.deltaTime; 
            // Example: coolTimeMax 4 with 1 s left gives a fill of 0.25.
            float amount = coolTime / coolTimeMax;
            if (foreGround != null)
            {
                foreGround.fillAmount = amount;
            }
            if (coolTime <= 0)
            {
				canUseSkill = true; 
            }
        }

    }

    public void UseSkillLeft()
    {
		// A dead player gets no click sound; a cooling or busy skill does.
		if (PlayerController.Instance.isDie) {
			return;
		}

        if (!canUseSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }

        if (PlayerController.Instance.isUsingSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }

        AbstractSkill2.instance.TurnLeft();
        AbstractSkill2.instance.UseSkill();
        Skill2ButtonsControl.instance.UseSkill();

    }

    public void UseSKillRight()
    {
		if (PlayerController.Instance.isDie) {
			return;
		}
        if (!canUseSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        if (PlayerController.Instance.isUsingSkill)
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        AbstractSkill2.instance.TurnRight();
        AbstractSkill2.instance.UseSkill();
        Skill2ButtonsControl.instance.UseSkill();
    }

    public override void Refresh()
    {
        isRunningCoolDown = true;
    }

    public override void BuffMana() {
        foreGround.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        canUseSkill = true;
        // Any value that is not above zero works here: Update skips the countdown, so canUseSkill
        // stays true.
        coolTime = -1;
    }
}
