/*
 * Drives hero levels through scripted "wait", "click" and "tap" commands and checks the skill
 * buttons by reading their fields through reflection. Each test starts a level with
 * HeroLevel.Start before any Do call. The tests wait 8.1 seconds before they expect a skill to be
 * ready. Together they check four things: skills kill enemies and then cool down, skills are
 * refused while another runs or the hero is dead, the transform hero's dash gets longer, and the
 * auto-defence hero sometimes fires its center skill on a hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Every hero's four skills through their buttons, and the rules the skills rest on.</summary>
public class SkillTests
{
    /// <summary>
    /// Index order is the slot, and slot + 1 names the skill in Scenes.Heroes[hero].
    /// </summary>
    static readonly string[] Buttons = { "Skill1Left", "Skill2Right", "Skill3Right", "SkillCenter" };

    /// <summary>
    /// GetField(string) finds only public fields, so a missing or non-public name gives null and
    /// GetValue then throws NullReferenceException.
    /// </summary>
    static object Field(string button, string field)
    {
        AbstractButtonSkill skill = Get<AbstractButtonSkill>(button);
        return skill.GetType().GetField(field).GetValue(skill);
    }

    static bool Ready(string button) => (bool)Field(button, "canUseSkill");

    public static TheoryData<int> HeroIds() => new TheoryData<int>(Enumerable.Range(0, Scenes.HeroCount));

    [Theory]
    [MemberData(nameof(HeroIds))]
    public void EachSkillKillsTheEnemyInFrontAndFreesTheHero(int hero)
    {
        HeroLevel.Start(hero);
        // Sets this hero's chance of firing the center skill to zero, so only the clicks below use
        // skills.
        if (HeroLevel.Hero is AutoDefPlayerController autoDef)
            autoDef.percentUseSpecialSkill = 0;
        Do("wait 8.1");
        for (int slot = 0; slot < 4; slot++)
        {
            string button = Buttons[slot];
            Assert.True(Ready(button), button);
            // The enemy spawns 1.6 away on the side the button faces: left for Skill1Left and
            // right for the other three.
            EnemyScript enemy = HeroLevel.Spawn(0, button.EndsWith("Left") ? "left" : "right", 1.6f);
            Do("click " + button, "wait 2.5");
            // A KaioKen center skill does not kill, so the test kills the enemy itself and expects
            // the fill to stay at 1 instead of below 1.
            bool kaioKen = button == "SkillCenter" && AbstractSkillCenter.instance is KaioKen;
            if (!kaioKen)
                Assert.True(enemy == null || enemy.isDie, Scenes.Heroes[hero][slot + 1].Name + " left the enemy alive");
            else
                enemy.DieBySkill();
            Assert.False(HeroLevel.Hero.isUsingSkill, button);
            Assert.False(Ready(button), button);
            float fill = ((UnityEngine.UI.Image)Field(button, "foreGround")).fillAmount;
            Assert.True(kaioKen ? fill == 1 : fill < 1, button + " fill " + fill);
            Do("wait 1.5");
        }
        NoErrors();
    }

    [Fact]
    public void SkillsAreRefusedWhileCoolingWhileAnotherRunsAndWhenDead()
    {
        HeroLevel.Start(0);
        Do("click Skill1Left");
        Assert.Equal("Idle", HeroLevel.Hero.GetComponent<Animator>().currentState);
        // Skill1Left is clicked while the center skill runs, so the state stays UseSkillCenter and
        // Skill1Left stays ready.
        Do("wait 8.1", "click SkillCenter", "click Skill1Left");
        Assert.Equal("UseSkillCenter", HeroLevel.Hero.GetComponent<Animator>().currentState);
        Assert.True(Ready("Skill1Left"));
        Do("wait 1.5");
        // After three hits the hero is Dying, and Skill2Right is then refused.
        for (int i = 0; i < 3; i++)
        {
            HeroLevel.Hero.Die("right");
            Do("wait 1.5");
        }
        Do("click Skill2Right");
        Assert.Equal("Dying", HeroLevel.Hero.GetComponent<Animator>().currentState);
        Assert.True(Ready("Skill2Right"));
    }

    [Fact]
    public void TheTransformHeroDashesFartherUntilTheCounterEnds()
    {
        HeroLevel.Start(3);
        Do("wait 8.1", "click SkillCenter", "wait 1.5");
        Assert.NotNull(Find("CounterTime"));
        Do("tap 600 300", "wait 0.5");
        // The precision of 2 compares x to two decimal places. The dash reaches 3 while the
        // counter runs and 4 after it ends.
        Assert.Equal(3, HeroLevel.Hero.transform.position.x, 2);
        Do("wait 10");
        Assert.Null(Find("Counter"));
        Do("tap 600 300", "wait 0.5");
        Assert.Equal(4, HeroLevel.Hero.transform.position.x, 2);
        Do("wait 8.1");
        Assert.True(Ready("SkillCenter"));
    }

    [Fact]
    public void TheAutoDefenceHeroFiresItsCenterSkillOnSomeHitsInsteadOfTakingThem()
    {
        HeroLevel.Start(11);
        Random.InitState(1); // a seed of its own, under which the scene's chance both fires and misses
        int fired = 0, taken = 0;
        // The loop stops at 1 health so that a taken hit cannot end the run.
        for (int round = 0; round < 8 && HeroLevel.Hero.currentHealth > 1; round++)
        {
            Do("wait 8.1");
            int health = HeroLevel.Hero.currentHealth;
            HeroLevel.Hero.Die("right");
            // If health stays the same, the center skill fired instead. The button is then
            // cooling, and a second hit during the skill costs exactly one health.
            if (HeroLevel.Hero.currentHealth < health)
            {
                taken++;
                continue;
            }
            fired++;
            Assert.False(Ready("SkillCenter"));
            Assert.True(HeroLevel.Hero.isUsingSkill);
            HeroLevel.Hero.Die("right");
            Assert.Equal(health - 1, HeroLevel.Hero.currentHealth);
        }
        Assert.True(fired > 0 && taken > 0, fired + " fired, " + taken + " taken");
    }
}
