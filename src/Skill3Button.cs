/*
 * Left and right trigger for skill 3, with Skill3ButtonsControl locking both buttons after a use.
 * Update counts coolTime down on every frame that it is positive and does not read
 * isRunningCoolDown, so this timer keeps running after a use. The overlay fill shows the remaining
 * fraction, and the skill unlocks at zero.
 */
using UnityEngine;

public class Skill3Button : AbstractButtonSkill {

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

        if (coolTime > 0)
        {
            coolTime -= Time.deltaTime; 
            // With coolTimeMax 5 and 3 s elapsed, coolTime is 2 and the fill is 0.4.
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
		// Same guard order as the right-hand method: a dead player is silent, while a cooling or
		// busy skill plays a click.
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

        AbstractSkill3.instance.TurnLeft();
        AbstractSkill3.instance.UseSkill();
        Skill3ButtonsControl.instance.UseSkill();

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
        AbstractSkill3.instance.TurnRight();
        AbstractSkill3.instance.UseSkill();
        Skill3ButtonsControl.instance.UseSkill();
    }

    public override void Refresh()
    {
        isRunningCoolDown = true;
    }

    public override void BuffMana()
    {
        foreGround.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        canUseSkill = true;
        // A negative time skips the countdown in Update, leaving the skill ready.
        coolTime = -1;
    }
}
