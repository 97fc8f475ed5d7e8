/*
 * Cooldown button for the center skill. While isRunningCoolDown is set, Update counts coolTime
 * toward zero, shows the remaining share in the foreground fill, and sets canUseSkill at zero.
 * UseSkill fires the skill and refills the cooldown, but leaves it paused until Refresh, which
 * Counter calls when its countdown object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillCenterButton : AbstractButtonSkill {

    public Image foreGround;
    public bool canUseSkill;

    public static SkillCenterButton instance;
    public bool isActive = true;
    public bool isRunningCoolDown = true;
	// Use this for initialization
	void Start () {
        instance = this;
        coolTime = coolTimeMax;

        foreGround.fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
        if (isRunningCoolDown && coolTime > 0)
        {
            coolTime -= Time.deltaTime;
            // For example, coolTimeMax 10 with 2.5 seconds left fills 0.25 of the overlay.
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

    public void UseSkill()
    {
        if (PlayerController.Instance.isDie) return;
        if (canUseSkill == false) //chua hoi chieu
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        if (PlayerController.Instance.isUsingSkill == true) // danh dang su dung skill khac
        {
            SoundManager.Instance.MakeClickSound();
            return;
        }
        AbstractSkillCenter.instance.UseSkill();
        // The cooldown stays frozen at full while the skill lasts, and restarts only when Refresh
        // sets isRunningCoolDown.
        isRunningCoolDown = false;
        foreGround.fillAmount = 1;
        canUseSkill = false;
        coolTime = coolTimeMax;
    }
    public override void Refresh()
    {
        isRunningCoolDown = true;
    }
    public override void BuffMana()
    {
        foreGround.GetComponent<Image>().fillAmount = 0;
        canUseSkill = true;
        // A negative coolTime keeps Update from counting and leaves the skill ready at once.
        coolTime = -1;
    }
}
