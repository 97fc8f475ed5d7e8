/*
 * Keeps the two skill 2 buttons in step through a static instance set in Awake; skillButtons must
 * have at least two entries.
 */
using UnityEngine;

public class Skill2ButtonsControl : MonoBehaviour {

    public Skill2Button[] skillButtons;

    public static Skill2ButtonsControl instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public void Refresh()
    {
        skillButtons[0].Refresh();
        skillButtons[1].Refresh();
    }

    /// <summary>
    /// After either button fires, both show a full overlay, refuse use and hold their timer at the
    /// maximum until Refresh restarts the countdown.
    /// </summary>
    public void UseSkill()
    {
        skillButtons[0].foreGround.fillAmount = 1f;
        skillButtons[0].isRunningCoolDown = false;
        skillButtons[0].canUseSkill = false;
		skillButtons[0].coolTime = skillButtons[0].coolTimeMax;

        skillButtons[1].foreGround.fillAmount = 1f;
        skillButtons[1].isRunningCoolDown = false;
        skillButtons[1].canUseSkill = false;
		skillButtons[1].coolTime = skillButtons[0].coolTimeMax;

    }
}
