/*
 * Rigs each skill component that the level builder adds to the hero. RigSkill matches on the
 * skill's runtime type and fills its fields with effect objects, spawn points and prefabs. It then
 * adds the state named "Use" plus the slot, whose events call the skill's methods at set times and
 * end by returning to idle. Point makes a child of the hero and Effect an inactive trigger box;
 * Reused gives that box its own hiding clip, while Spawned, BigBall and Bomb wrap effects as
 * prefabs. They read the hero, heroAnimator, player and centerButton fields the level builder sets
 * first, and heroId for one per-hero choice.
 */
using UnityEngine;

/// <summary>
/// Each skill class's objects and the hero's animation states for it: the effect's events, the
/// sounds, then the slot's return to idle. Skills that stop time run the hero's clips unscaled.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Set by BuildLevel before the skills are rigged; RigSkill compares it with 9, the row whose
    /// center skill is BuuCombo.
    /// </summary>
    static int heroId;

    /// <summary>
    /// A child of the hero, offset by x and y in the hero's local space; y defaults to 0.
    /// </summary>
    static Transform Point(string name, float x, float y = 0) => Obj(name, hero.transform, x, y).transform;

    /// <summary>
    /// The clip's length is the time of its latest event, so it ends as that event fires; events at
    /// 0.2 and 0.5 give a 0.5 clip. With no events the length stays 0, and Clip never makes a
    /// looping state.
    /// </summary>
    static void Clip(string state, params AnimationEvent[] events)
    {
        float length = 0;
        foreach (AnimationEvent e in events)
            length = System.Math.Max(length, e.time);
        heroAnimator.AddState(state, length, false, events);
    }

    /// <summary>An inactive effect with a trigger box, x units in front of its parent.</summary>
    static GameObject Effect<T>(string name, float width, float height, Transform parent = null, float x = 0) where T : Component
    {
        GameObject go = Obj(name, parent, false);
        go.transform.localPosition = new Vector3(x, 0, 0);
        Body(go, width, height, true);
        // Only a SkillObjectDontDestroy gets its stored original x and y scale set to 1.
        if (go.AddComponent<T>() is SkillObjectDontDestroy kept)
            kept.origionalScalex = kept.origionalScaley = 1;
        return go;
    }

    /// <summary>An effect that a skill shows again each time; its own clip hides it after hideAt seconds.</summary>
    static GameObject Reused<T>(string name, float width, float height, float hideAt, Transform parent = null, float x = 0) where T : Component
    {
        GameObject go = Effect<T>(name, width, height, parent, x);
        // With hideAt 0 no Animator is added, as for Kaiten. Otherwise the Show clip sends Hide at
        // hideAt if T declares a public Hide method, or else switches the object off then.
        if (hideAt > 0)
            go.AddComponent<Animator>().AddState("Show", hideAt, false,
                typeof(T).GetMethod("Hide") != null ? Ev(hideAt, "Hide") : Off(hideAt, go));
        return go;
    }

    /// <summary>A prefab that a skill spawns: it flies at speed, or removes itself after removeAt seconds.</summary>
    static GameObject Spawned<T>(string name, float width, float height, float removeAt, float speed) where T : Component => Engine.Prefab(() =>
    {
        GameObject go = Effect<T>(name, width, height);
        // The prefab itself is active, unlike the inactive effects that a skill shows again.
        go.SetActive(true);
        // Only a SkillObject gets the speed. Slash passes speed 0 and removeAt 0.4, so its Show
        // clip sends Remove at 0.4.
        if (go.GetComponent<SkillObject>() is SkillObject flying)
            flying.moveSpeed = speed;
        if (removeAt > 0)
            go.AddComponent<Animator>().AddState("Show", removeAt, false, Ev(removeAt, "Remove"));
        return go;
    });

    static GameObject BigBall(string name, float size, float speed) => Engine.Prefab(() =>
    {
        GameObject go = Effect<BigballBall>(name, size, size);
        go.SetActive(true);
        go.GetComponent<BigballBall>().moveSpeed = speed;
        Animator animator = go.AddComponent<Animator>();
        animator.AddState("Fly", 1, true);
        // Explosion sends Dissapear at 0.3, then Remove at 0.5, the clip's end.
        animator.AddState("Explosion", 0.5f, false, Ev(0.3f, "Dissapear"), Ev(0.5f, "Remove"));
        return go;
    });

    /// <summary>A bomb that explodes where it touches the ground; a thrown one flies on at speed.</summary>
    static GameObject Bomb(string name, float width, float height, float speed) => Engine.Prefab(() =>
    {
        GameObject go = Effect<DeidaraBomb>(name, width, height);
        go.SetActive(true);
        go.AddComponent<Rigidbody2D>();
        // Only a bomb with a speed above 0 gets a SkillObject; BigBomb passes 0 and gets none.
        if (speed > 0)
            go.AddComponent<SkillObject>().moveSpeed = speed;
        Animator animator = go.AddComponent<Animator>();
        animator.AddState("Fly", 1, true);
        animator.AddState("Explosion", 0.6f, false, Ev(0.6f, "Destroy"));
        return go;
    });

    /// <summary>
    /// The root starts inactive, while the middle and end pieces are switched on. Showing the root
    /// therefore shows all three parts, and the Beam clip sends Hide at 0.8.
    /// </summary>
    static GameObject Kame()
    {
        GameObject kame = Obj("Kame", null, false);
        KameScript beam = kame.AddComponent<KameScript>();
        beam.scale = 1;
        beam.kameStart = Obj("KameStart", kame.transform).transform;
        beam.kameStart.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
        beam.kameMiddle = Effect<PartOfKame>("KameMiddle", 1, 1, kame.transform).transform;
        beam.kameEnd = Effect<PartOfKame>("KameEnd", 0.5f, 1, kame.transform).transform;
        beam.kameMiddle.gameObject.SetActive(true);
        beam.kameEnd.gameObject.SetActive(true);
        kame.AddComponent<Animator>().AddState("Beam", 1, false, Ev(0.8f, "Hide"));
        return kame;
    }

    static GameObject Susanoo()
    {
        // The arrow prefab flies at 8 with no timed removal. The Show clip spawns it at 0.2 and
        // hides the Susanoo at 0.9.
        GameObject susanoo = Effect<SusanooObjectOfSasuke>("Susanoo", 2, 3);
        SusanooObjectOfSasuke s = susanoo.GetComponent<SusanooObjectOfSasuke>();
        s.arrow = Spawned<SkillObjecArrow>("Arrow", 1, 0.5f, 0, 8);
        s.skillTransform = Obj("ArrowPoint", susanoo.transform, 0.5f, 0).transform;
        susanoo.AddComponent<Animator>().AddState("Show", 0.9f, false,
            Ev(0.2f, "GenArrow"), Ev(0.5f, "MakeSusanooAttackSound"), Ev(0.9f, "Hide"));
        return susanoo;
    }

    /// <summary>
    /// A type switch takes the first case that matches, so a derived type's case has to come before
    /// its base type's; C# rejects a case that an earlier one always covers.
    /// </summary>
    static void RigSkill(Component skill, string slot)
    {
        // The state is "Use" plus the slot, such as UseSkill3, and Back sends
        // AutoReturnIdleAfterSkill3 for the same slot. That lets a class like EriorSkill3 return
        // to idle from whichever slot it is rigged in.
        string state = "Use" + slot;
        AnimationEvent Back(float time) => Ev(time, "AutoReturnIdleAfter" + slot);
        // Only a public field named name is set; Component's own name is a property, which
        // GetField does not find.
        skill.GetType().GetField("name")?.SetValue(skill, state);
        switch (skill)
        {
            case Skill1Script s:
                s.skillTransform = Point("Skill1Point", 0.8f);
                // Skill1Script appears in rows 0, 6 and 9. Row 9 gets the kick prefab; the others
                // get a Wave flying at 6.
                s.skillEffect = heroId == 9 ? BuuLegPrefab() : Spawned<SkillObject>("Wave", 1, 1, 0, 6);
                Clip(state, Ev(0.2f, "GenSkillEffect"), Back(0.5f));
                break;
            case ChemBangSkill s:
                s.skillTransform = Point("Skill1Point", 0.8f);
                s.skillEffect = Spawned<SkillObjectDontDestroy>("Slash", 2, 2, 0.4f, 0);
                Clip(state, Ev(0.2f, "GenSkillEffect"), Back(0.5f));
                break;
            case EriorSkill1 s:
                // pointLeft and pointRight share one point, 1.2 in front of the hero.
                s.fireBallObject = Reused<SkillObjectDontDestroy>("FireBall", 2, 2, 0.5f);
                s.pointLeft = s.pointRight = Point("FirePoint", 1.2f);
                Clip(state, Ev(0.1f, "MakeLightingSound"), Ev(0.2f, "GenSkillEffect"), Back(0.6f));
                break;
            case FireBallSkill s:
                s.fireBallObject = Reused<SkillObjectDontDestroy>("FireBall", 2, 2, 0.5f);
                s.pointLeft = s.pointRight = Point("FirePoint", 1.2f);
                Clip(state, Ev(0.1f, "MakeLightingSound"), Ev(0.2f, "GenSkillEffect"), Ev(0.25f, "MakeFireSound"), Back(0.6f));
                break;
            case FinalFlash s:
                s.kame = Kame();
                s.pointLeft = s.pointRight = Point("KamePoint", 0.6f);
                Clip(state, Ev(0.1f, "MakeLightingSound"), Ev(0.3f, "GenSkillEffect"), Ev(0.35f, "MakeKameSound"), Back(1.1f));
                break;
            case NejiPushSkill s:
                s.fireBallObject = Reused<PushCharkaObject>("PushCharka", 1, 1.5f, 0.6f);
                s.pointLeft = s.pointRight = Point("PushPoint", 0.8f);
                Clip(state, Ev(0.2f, "GenSkillEffect"), Back(0.5f));
                break;
            case PicolloSkill1 s:
                s.skillTransform = Point("Skill1Point", 0.8f);
                Clip(state, Ev(0.1f, "StartLongAttack"), Ev(0.6f, "FinishLongAttack"), Ev(0.6f, "MakeMissSound"), Back(0.7f));
                break;
            case SasukeSusanoo s:
                s.susanoo = Susanoo();
                s.pointLeft = s.pointRight = Point("SusanooPoint", 0.5f);
                Clip(state, Ev(0.2f, "Gensusanoo"), Back(1.0f));
                break;
            case DeidaraThrowBomb1 s:
                s.skillTransform = Point("BombPoint", 0.8f, -0.5f);
                s.skillEffect = Bomb("Bomb", 1, 1.5f, 3);
                Clip(state, Ev(0.2f, "GenSkill1Effect"), Back(0.5f));
                break;
            case DeidaraThrowBomb2 s:
                s.skillTransform = Point("Bomb2Point", 0.8f, -0.5f);
                s.skillEffect = Bomb("Bomb", 1, 1.5f, 3);
                Clip(state, Ev(0.2f, "GenSkill2Effect"), Back(0.5f));
                break;
            case Skill2Script s:
                s.skillMoveSpeed = 6;
                s.skillAttackLength = 1.5f;
                s.dustTransform = Point("DustPoint", 0, -1);
                s.effect = Obj("TimeStop", null, false);
                // StopsTime makes the hero's clips run unscaled. ResumeTime fires at 0.3, before
                // StartMove at 0.35, and the Off event hides TimeStop at 0.7.
                StopsTime();
                Clip(state, Ev(0.3f, "ResumeTime"), Ev(0.3f, "GenDustEffect"), Ev(0.35f, "StartMove"), Ev(0.7f, "FinishMove"), Off(0.7f, s.effect), Back(0.8f));
                break;
            case ZoroSkill2 s:
                s.skillMoveSpeed = 6;
                s.skillAttackLength = 1.5f;
                s.dustTransform = Point("DustPoint", 0, -1);
                s.effect = Obj("TimeStop", null, false);
                StopsTime();
                Clip(state, Ev(0.3f, "ResumeTime"), Ev(0.35f, "StartMove"), Ev(0.7f, "FinishMove"), Off(0.7f, s.effect), Back(0.8f));
                break;
            case ItachiTeleport s:
                s.skillMoveSpeed = 6;
                s.skillAttackLength = 1.5f;
                s.playerController = player;
                Clip(state, Ev(0.05f, "PauseTime"), Ev(0.1f, "StartMove"), Ev(0.1f, "MakeChidoriSound"), Ev(0.4f, "FinishMove"), Ev(0.45f, "ResumeTime"), Back(0.5f));
                break;
            case ErioSkill2 s:
                s.skillTransform = Point("Skill2Point", 0.8f);
                s.skillEffect = Spawned<SkillObject>("Typhoon", 1, 2, 0, 6);
                Clip(state, Ev(0.2f, "GenErioSkillEffect"), Ev(0.2f, "MakeBlastSound"), Back(0.5f));
                break;
            case HoiThien s:
                s.skillTransform = Point("KaitenPoint", 0);
                // With hideAt 0, Kaiten gets no clip of its own; the hero clip's HideCharka at 0.7
                // hides it.
                s.charkaObject = Reused<SkillObjectDontDestroy>("Kaiten", 4, 2, 0);
                Clip(state, Ev(0.1f, "MakeHoiThienSound"), Ev(0.2f, "GenCharka"), Ev(0.7f, "HideCharka"), Back(0.8f));
                break;
            case SumonSnake s:
                s.snake = Reused<PushCharkaObject>("Snake", 1, 1, 0.6f);
                s.pointLeft = s.pointRight = Point("SnakePoint", 0.8f);
                Clip(state, Ev(0.1f, "MakeFireSound"), Ev(0.2f, "GenSnake"), Back(0.6f));
                break;
            case BuKhe s:
                s.skillTransform = Point("Skill3Point", 0.8f);
                s.skillEffect = BigBall("BigBall", 1, 5);
                Clip(state, Ev(0.2f, "GenBuKheSkillEffect"), Back(0.5f));
                break;
            case EriorSkill3 s:
                s.skillTransform = Point("Skill3Point", 0.8f);
                s.skillEffect = Spawned<SkillObject>("Blade", 1, 1, 0, 7);
                Clip(state, Ev(0.2f, "GenBuKheSkillEffect"), Back(0.5f));
                break;
            case IchigoSkill3 s:
                // The sword wave is a hero child 1.2 in front and also serves as its own
                // skillTransform. The hero clip's On and Off events show it from 0.2 to 0.6.
                s.skillEffect = Effect<IchigoSwordObject>("SwordWave", 1.6f, 1, hero.transform, 1.2f);
                s.skillTransform = s.skillEffect.transform;
                Clip(state, Ev(0.1f, "MakeThrowSound"), On(0.2f, s.skillEffect), Off(0.6f, s.skillEffect), Back(0.7f));
                break;
            case PicolloSkill3 s:
                s.lightingObject = Effect<SkillObjectDontDestroy>("Lightning", 2, 2, hero.transform, 1.2f);
                s.skillTransform = s.lightingObject.transform;
                Clip(state, On(0.2f, s.lightingObject), Off(0.7f, s.lightingObject), Back(0.8f));
                break;
            case RenjiSkill2 s:
                // The weapon sits at the scene root, not under the hero; ShowWeapon at 0.2 and the
                // Off event at 0.7 bracket its use.
                s.weapon = Effect<AbstractSkillObject>("Zabimaru", 2.4f, 1);
                s.pointLeft = s.pointRight = Point("WeaponPoint", 1.2f);
                Clip(state, Ev(0.2f, "ShowWeapon"), Off(0.7f, s.weapon), Back(0.8f));
                break;
            case BatQuaiChuong s:
                s.circle = Obj("Circle", hero.transform, false);
                s.hitEffect = Obj("CircleHit", hero.transform, false);
                s.solidColorObject = Obj("SolidColor", null, false);
                s.skillTransform = hero.transform;
                s.delayToLoop = 0.3f;
                s.skillTime = 1;
                s.skillAttackLength = 2;
                s.centerButton = centerButton;
                // The Use clip ends at 0.1 with ChangeToLoop and has no Back event. Loop repeats
                // every 0.3, and only End returns to idle, at 0.3.
                Clip(state, Ev(0.05f, "EnableSolidColor"), Ev(0.1f, "SumonCircle"), Ev(0.1f, "ChangeToLoop"), Ev(0.1f, "MakeSkillSound"));
                heroAnimator.AddState("Loop", 0.3f, true, Ev(0.1f, "ShowHitEffect"), Ev(0.15f, "MakeBatQuaiHitSound"), Ev(0.25f, "HideHitEffect"));
                heroAnimator.AddState("End", 0.3f, false, Ev(0.1f, "MakeBatQuaiFinishSound"), Ev(0.2f, "HideCircle"), Ev(0.25f, "HideSolidColor"), Back(0.3f));
                break;
            case KaioKen s:
                s.saura = Obj("Aura", hero.transform, false);
                s.hitEffect = Obj("AuraHit", hero.transform, false);
                s.skillTransform = hero.transform;
                s.delayToLoop = 0.3f;
                s.skillTime = 0.6f;
                s.centerButton = centerButton;
                Clip(state, Ev(0.05f, "MakeSkillSound"), Ev(0.1f, "SumonCircle"), Ev(0.1f, "ChangeToLoop"));
                heroAnimator.AddState("Loop", 0.3f, true, Ev(0.1f, "ShowHitEffect"), Ev(0.25f, "HideHitEffect"));
                // End sends Transform at 0.1 and returns through DumbAutoReturnAfterSkillCenter at
                // 0.2 rather than Back.
                heroAnimator.AddState("End", 0.3f, false, Ev(0.1f, "Transform"), Ev(0.2f, "DumbAutoReturnAfterSkillCenter"));
                break;
            case VegetaComboBlast s:
                s.smallBlast = BigBall("SmallBlast", 0.6f, 6);
                s.skillTransform = Point("BlastPoint", 0.8f);
                s.skillTime = 1.2f;
                FinishComboScript finish = hero.AddComponent<FinishComboScript>();
                finish.skillEffect = Spawned<SkillObject>("BigBlast", 2, 2, 0, 8);
                finish.skillTransform = s.skillTransform;
                // The Use state is added directly because it loops, which Clip never does: every
                // 0.3 pass spawns a small blast at 0.1. FinishCombo returns to idle at 0.4, before
                // its 0.5 length.
                heroAnimator.AddState(state, 0.3f, true, Ev(0.1f, "GenSmallBlast"));
                heroAnimator.AddState("FinishCombo", 0.5f, false, Ev(0.2f, "GenFinishComboSkillEffect"), Back(0.4f));
                break;
            case BuuCombo s:
                s.skillTime = 1.5f;
                s.comboAttackLength = 1.5f;
                // Use hands over at 0.3; Skill3 loops CastComboAttack every 0.25, and Skill3End
                // returns to idle at 0.3.
                Clip(state, Ev(0.3f, "ChangeToLoop"));
                heroAnimator.AddState("Skill3", 0.25f, true, Ev(0.1f, "CastComboAttack"));
                heroAnimator.AddState("Skill3End", 0.3f, false, Ev(0.1f, "SetFinishCombo"), Back(0.3f));
                break;
            case ItachiSusanoo s:
                s.susanoo = Reused<SkillObjectDontDestroy>("ItachiSusanoo", 3, 3, 0.8f);
                s.skillTransform = Point("SusanooPoint", 1);
                s.centerBtn = centerButton;
                Clip(state, Ev(0.2f, "SumonSusanoo"), Ev(1.0f, "RefreshCenterButton"), Back(1.1f));
                break;
            case LightingDefend s:
                s.lighting = Reused<SkillObjectDontDestroy>("Chidori", 3, 2, 0.6f);
                s.skillTransform = Point("LightingPoint", 1);
                s.centerBtn = centerButton;
                Clip(state, Ev(0.2f, "SumonLighting"), Ev(0.8f, "RefreshCenterButton"), Back(0.9f));
                break;
            case CellExplosion s:
                // CellBlast is a child of the hero and hides itself at 0.4 through its own clip.
                s.explosionObject = Reused<SkillObjectDontDestroy>("CellBlast", 5, 3, 0.4f, hero.transform);
                s.cellAsura = Obj("Asura", hero.transform, false);
                // The hero is made to disappear at 0.1, and Use passes on at 0.4. The Explosion
                // state brings it back at 0.6 and returns to idle at 0.7.
                Clip(state, Ev(0.1f, "Dissappear"), Ev(0.2f, "ShowAsura"), Ev(0.4f, "ChangeToExplosion"));
                heroAnimator.AddState("Explosion", 0.7f, false, Ev(0.1f, "StartExplosion"), Ev(0.3f, "HideAsura"), Ev(0.6f, "Appear"), Back(0.7f));
                break;
            case DeidaraSkillCenter s:
                s.skillTransform = Point("BigBombPoint", 1, -0.5f);
                s.skillEffect = Bomb("BigBomb", 4, 1.5f, 0);
                Clip(state, Ev(0.1f, "Dissappear"), Ev(0.2f, "InitBomb"), Ev(0.9f, "Appear"), Back(1.0f));
                break;
            case IceSwordSkillCenter s:
                // IceSwordBonusScript holds the two ice objects, placed 1 and 2 in front; the clip
                // shows them at 0.2 and 0.4.
                IceSwordBonusScript ice = hero.AddComponent<IceSwordBonusScript>();
                ice.iceObject1 = Reused<SkillObjectDontDestroy>("Ice1", 1.5f, 2, 0.5f);
                ice.iceObject2 = Reused<SkillObjectDontDestroy>("Ice2", 1.5f, 2, 0.5f);
                ice.iceObject1Transform = Point("Ice1Point", 1);
                ice.iceObject2Transform = Point("Ice2Point", 2);
                Clip(state, Ev(0.1f, "MakeLightingSound"), Ev(0.2f, "ShowGameObject1"), Ev(0.4f, "ShowGameObject2"), Ev(0.5f, "MakeWindSound"), Back(0.8f));
                break;
            case SkillCenterScript s:
                // No fields of SkillCenterScript are set; its slash is a hero child switched only
                // by the clip's On and Off events.
                GameObject slash = Effect<SkillObjectDontDestroy>("CenterSlash", 3, 2, hero.transform, 1.5f);
                Clip(state, On(0.2f, slash), Off(0.6f, slash), Back(0.7f));
                break;
        }
    }

    static void StopsTime()
    {
        // unscaledTime applies to the whole hero Animator, so every hero clip, not only this
        // skill's, runs on unscaled time.
        hero.AddComponent<ControlTimeScale>();
        heroAnimator.unscaledTime = true;
    }

    /// <summary>
    /// The Kick clip sends Move at 0.1 and 0.2 and removes the leg at 0.4, with deltaX 0.6.
    /// </summary>
    static GameObject BuuLegPrefab() => Engine.Prefab(() =>
    {
        GameObject leg = Effect<BuuLeg>("BuuLeg", 1.2f, 1);
        leg.SetActive(true);
        leg.GetComponent<BuuLeg>().deltaX = 0.6f;
        leg.AddComponent<Animator>().AddState("Kick", 0.4f, false,
            Ev(0.1f, "Move"), Ev(0.2f, "Move"), Ev(0.25f, "MakeSwordSound"), Ev(0.4f, "Remove"));
        return leg;
    });

    /// <summary>The transform hero's counter: KaioKen's end turns it on, and its end turns the hero back.</summary>
    static void RigTransform(FastMovePlayerControler fast, Transform canvas)
    {
        // Reached only for row 3, whose center skill is KaioKen, so the KaioKen lookup below finds
        // that component; it relies on the skills having been rigged before it.
        fast.FastMoveSpeed = 10;
        fast.expandDistanceMove = 3;
        fast.expandAttackLength = 1.2f;
        fast.redColor = new Color32(255, 80, 80, 255);
        fast.yellowColor = new Color32(255, 230, 80, 255);
        // The counter object starts inactive at the root, its canvas label starts hidden, and its
        // duration is 10.
        fast.counter = Obj("Counter", null, false);
        Counter counter = fast.counter.AddComponent<Counter>();
        counter.time = Label("CounterTime", canvas);
        counter.time.gameObject.SetActive(false);
        counter.duration = 10;
        counter.fastMovePlayerControler = fast;
        counter.kaioken = hero.GetComponent<KaioKen>();
    }
}
