/*
 * Left and right trigger for skill 1 with a radial cooldown. Update counts coolTime down while
 * isRunningCoolDown is set, shows coolTime/coolTimeMax as the overlay fill and enables the skill
 * at zero. Either use method checks the player, then aims and fires the skill and has
 * Skill1ButtonsControl lock both buttons of the pair.
 */
using UnityEngine;

public class Skill1Button : AbstractButtonSkill {

    public UnityEngine.UI.Image foreGround;
    public bool canUseSkill;
    public bool isActive = true;
    public bool isRunningCoolDown = true;

    // Use this for initialization
    void Start()
    {
        // Starts locked: the first use waits a full coolTimeMax.
        coolTime = coolTimeMax;
        foreGround.fillAmount = 1;
    }

    // Update is called once per frame
    void Update()
    {

        // With coolTimeMax 2, after 0.5 s coolTime is 1.5 and the fill is 0.75.
        if (isRunningCoolDown && coolTime > 0)
        {
            coolTime -= Time.deltaTime;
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

        AbstractSkill1.instance.TurnLeft();
        AbstractSkill1.instance.UseSkill();
        Skill1ButtonsControl.instance.UseSkill();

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
        AbstractSkill1.instance.TurnRight();
        AbstractSkill1.instance.UseSkill();
        Skill1ButtonsControl.instance.UseSkill();
    }

    public override void Refresh()
    {
        isRunningCoolDown = true;
    }

    public override void BuffMana()
    {
        foreGround.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        canUseSkill = true;

		// A negative time keeps Update's countdown branch from running, so the skill stays ready
		// until it is used.
		coolTime = -1; 
    }
}
