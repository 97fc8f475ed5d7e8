/*
 * Right-only variant of the skill 1 button, reached through a static instance set in Start. Its
 * cooldown works the same way: coolTime falls from coolTimeMax while isRunningCoolDown holds, the
 * fill tracks the remaining fraction, and reaching zero enables the skill.
 */
using UnityEngine;

public class Skill1ButtonRight : AbstractButtonSkill {

    public UnityEngine.UI.Image foreGround;
    public bool canUseSkill;
    public static Skill1ButtonRight instance;
    public bool isActive = true;
    public bool isRunningCoolDown = true;
    
	// Use this for initialization
    void Start()
    {
        coolTime = coolTimeMax;
        foreGround.fillAmount = 1;
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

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

	/// <summary>
	/// Does nothing once the player is dead. It plays a click when the skill is cooling or another
	/// skill is running. Otherwise it fires skill 1 to the right and locks the pair.
	/// </summary>
	public void UseSKill()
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
 
		coolTime = -1; 
    }


}
