/*
 * Builds one hero's level scene from scratch. BuildLevel creates the managers, the canvas UI, the
 * ground and the hero with its animator states and controller, then the potion and skill buttons.
 * It then rigs the four skills from that id's Heroes row, and adds the pause and game-over panels,
 * the effect prefabs, the enemy spawner and the scrolling backgrounds. The hero, its Animator, its
 * controller and the center button are kept in static fields because RigSkill and the other skill
 * helpers read them after BuildLevel sets them. So the hero must exist before any skill is rigged,
 * and the center button before a center skill that takes it. Enemy prefabs come from Enemy<T>,
 * which adds the shared states before each type's own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene of each hero: the hero with its four skills, the enemies' prefabs, the spawner,
/// the ground and background, the camera and the level's UI.
/// </summary>
public static partial class Scenes
{
    /// <summary>Each hero's controller, then its skills: slot 1, slot 2, slot 3, center.</summary>
    public static readonly Type[][] Heroes =
    {
        new[] { typeof(PlayerController), typeof(Skill1Script), typeof(Skill2Script), typeof(IchigoSkill3), typeof(SkillCenterScript) },
        new[] { typeof(PlayerController), typeof(ChemBangSkill), typeof(HoiThien), typeof(RenjiSkill2), typeof(RenjiCenterSkill) },
        new[] { typeof(PlayerController), typeof(FinalFlash), typeof(ErioSkill2), typeof(BuKhe), typeof(VegetaComboBlast) },
        new[] { typeof(FastMovePlayerControler), typeof(FireBallSkill), typeof(Skill2Script), typeof(EriorSkill3), typeof(KaioKen) },
        new[] { typeof(PlayerController), typeof(NejiPushSkill), typeof(HoiThien), typeof(EriorSkill3), typeof(BatQuaiChuong) },
        new[] { typeof(PlayerController), typeof(FireBallSkill), typeof(ItachiTeleport), typeof(BuKhe), typeof(ItachiSusanoo) },
        new[] { typeof(PlayerController), typeof(Skill1Script), typeof(ZoroSkill2), typeof(IchigoSkill3), typeof(RenjiCenterSkill) },
        new[] { typeof(PlayerController), typeof(DeidaraThrowBomb1), typeof(DeidaraThrowBomb2), typeof(EriorSkill3), typeof(DeidaraSkillCenter) },
        new[] { typeof(PlayerController), typeof(PicolloSkill1), typeof(ErioSkill2), typeof(PicolloSkill3), typeof(LightingDefend) },
        new[] { typeof(PlayerController), typeof(Skill1Script), typeof(HoiThien), typeof(BuKhe), typeof(BuuCombo) },
        new[] { typeof(PlayerController), typeof(SasukeSusanoo), typeof(SumonSnake), typeof(RenjiSkill2), typeof(LightingDefend) },
        new[] { typeof(AutoDefPlayerController), typeof(EriorSkill1), typeof(ItachiTeleport), typeof(PicolloSkill3), typeof(SkillCenterScript) },
        new[] { typeof(PlayerController), typeof(ChemBangSkill), typeof(Skill2Script), typeof(EriorSkill3), typeof(VegetaComboBlast) },
        new[] { typeof(PlayerController), typeof(FinalFlash), typeof(ErioSkill2), typeof(BuKhe), typeof(CellExplosion) },
        new[] { typeof(PlayerController), typeof(NejiPushSkill), typeof(ZoroSkill2), typeof(IchigoSkill3), typeof(IceSwordSkillCenter) },
    };

    /// <summary>
    /// The current level's hero object; Flash, Point and the effect helpers parent their objects to
    /// it, so it must be set before any of them runs.
    /// </summary>
    static GameObject hero;
    /// <summary>
    /// Skill rigging adds its clips to this Animator, on top of the movement and attack states
    /// BuildLevel adds first.
    /// </summary>
    static Animator heroAnimator;
    static PlayerController player;
    /// <summary>
    /// Set before RigSkill runs, so center skills that hold a reference to the center button get
    /// the one on this level's canvas.
    /// </summary>
    static SkillCenterButton centerButton;

    /// <summary>
    /// id indexes a Heroes row (0 to 14, as Register passes it) and is also stored in heroId, which
    /// RigSkill reads for a per-hero choice.
    /// </summary>
    static void BuildLevel(int id)
    {
        Managers();
        Transform canvas = Obj("Canvas").transform;
        // The ScorePanel writes the score through this label, which starts at "0".
        Obj("ScorePanel", canvas).AddComponent<ScorePanel>().scoreTxt = Label("ScoreText", canvas, "0");
        Text coins = Label("LevelCoins", canvas);
        GameObject uiCoin = coins.gameObject;
        uiCoin.AddComponent<UI_Coin>().txt_numCoin = coins;
        // The health bar is a bare Image that the controller is given; Show reports its local x
        // scale.
        GameObject healthBar = Obj("HealthBar", canvas);
        healthBar.AddComponent<Image>();

        // The ground sits 1.5 below the scene origin with a solid box 1000 wide and 1 high.
        GameObject ground = Obj("Ground", null, 0, -1.5f);
        ground.tag = "Ground";
        Body(ground, 1000, 1, false);

        hero = Obj("Hero", null, 0, 0);
        hero.tag = "Player";
        Body(hero, 1, 2, false);
        // Kinematic, so physics forces don't move the hero; its controller does.
        hero.AddComponent<Rigidbody2D>().isKinematic = true;
        heroAnimator = hero.AddComponent<Animator>();
        // Idle loops, so PreventIsUsingSkillTrueWhenIdle fires at the start of every pass.
        heroAnimator.AddState("Idle", 1, true, Ev(0, "PreventIsUsingSkillTrueWhenIdle"));
        heroAnimator.AddState("Move", 1, false);
        heroAnimator.AddState("FastMove", 1, false);
        // Three attack clips, Attack1 to Attack3, to match maxTypeAttack = 3 below; each fires
        // CastAttack 0.1 into its 0.3 length.
        for (int i = 1; i <= 3; i++)
            heroAnimator.AddState("Attack" + i, 0.3f, false, Ev(0.1f, "CastAttack"));
        hero.AddComponent<DetectorCollision>();
        // The first type in every Heroes row must be PlayerController or a subclass, because the
        // added component is cast to it.
        player = (PlayerController)hero.AddComponent(Heroes[id][0]);
        player.moveSpeed = 5;
        player.distanceMove = 1;
        player.attackLength = 0.8f;
        player.maxTypeAttack = 3;
        player.maxHealth = player.currentHealth = 3;
        player.canGetHit = true;
        player.healthBar = healthBar;
        // The Miss object starts inactive under the hero, and its clip sends Disable at 0.3, its
        // own end.
        player.missAnimation = Obj("Miss", hero.transform, false);
        player.missAnimation.AddComponent<MissAnimationScript>();
        player.missAnimation.AddComponent<Animator>().AddState("Miss", 0.3f, false, Ev(0.3f, "Disable"));
        // As a child of the hero, the camera follows it, 1 unit up and 10 back.
        GameObject camera = Obj("Main Camera", hero.transform);
        camera.transform.localPosition = new Vector3(0, 1, -10);
        camera.AddComponent<Camera>().orthographicSize = 3;
        camera.AddComponent<CameraScript>();

        hero.AddComponent<HealthItem>().effect = Flash("HealEffect");
        hero.AddComponent<ManaItem>().effect = Flash("ManaEffect");
        Button healthPotion = Btn("HealthPotion", canvas);
        // The Btn_HealthItem component sits on the button itself, and its Use method is the click
        // listener.
        healthPotion.onClick.AddListener(healthPotion.gameObject.AddComponent<Btn_HealthItem>().Use);
        Label("HealthPotionCount", healthPotion.transform).gameObject.tag = "HealthButton";
        Button manaPotion = Btn("ManaPotion", canvas);
        Btn_ManaItem mana = manaPotion.gameObject.AddComponent<Btn_ManaItem>();
        manaPotion.onClick.AddListener(mana.Use);
        Label("ManaPotionCount", manaPotion.transform).gameObject.tag = "ManaButton";

        // Each of the three side slots gets a left and a right button with the same coolTimeMax
        // (3, 4 and 5); the center button below gets 8.
        Skill1Button[] skill1 = { SkillButton<Skill1Button>("Skill1Left", canvas, 3), SkillButton<Skill1Button>("Skill1Right", canvas, 3) };
        skill1[0].GetComponent<Button>().onClick.AddListener(skill1[0].UseSkillLeft);
        skill1[1].GetComponent<Button>().onClick.AddListener(skill1[1].UseSKillRight);
        // Each left and right pair is stored together on its own ButtonsControl object.
        Obj("Skill1Buttons", canvas).AddComponent<Skill1ButtonsControl>().skillButtons = skill1;
        Skill2Button[] skill2 = { SkillButton<Skill2Button>("Skill2Left", canvas, 4), SkillButton<Skill2Button>("Skill2Right", canvas, 4) };
        skill2[0].GetComponent<Button>().onClick.AddListener(skill2[0].UseSkillLeft);
        skill2[1].GetComponent<Button>().onClick.AddListener(skill2[1].UseSKillRight);
        Obj("Skill2Buttons", canvas).AddComponent<Skill2ButtonsControl>().skillButtons = skill2;
        Skill3Button[] skill3 = { SkillButton<Skill3Button>("Skill3Left", canvas, 5), SkillButton<Skill3Button>("Skill3Right", canvas, 5) };
        skill3[0].GetComponent<Button>().onClick.AddListener(skill3[0].UseSkillLeft);
        skill3[1].GetComponent<Button>().onClick.AddListener(skill3[1].UseSKillRight);
        Obj("Skill3Buttons", canvas).AddComponent<Skill3ButtonsControl>().skillButtons = skill3;
        centerButton = SkillButton<SkillCenterButton>("SkillCenter", canvas, 8);
        centerButton.GetComponent<Button>().onClick.AddListener(centerButton.UseSkill);
        // The mana item holds all seven skill button objects: both sides of the three slots and
        // the center.
        mana.buttons = new[] { skill1[0].gameObject, skill1[1].gameObject, skill2[0].gameObject, skill2[1].gameObject,
            skill3[0].gameObject, skill3[1].gameObject, centerButton.gameObject };

        // heroId must be set before RigSkill, which reads it.
        heroId = id;
        string[] slots = { "Skill1", "Skill2", "Skill3", "SkillCenter" };
        // Heroes[id][1] to [4] go to Skill1, Skill2, Skill3 and SkillCenter in that order; for id
        // 3 that is FireBallSkill as Skill1 and KaioKen as SkillCenter.
        for (int slot = 0; slot < 4; slot++)
            RigSkill(hero.AddComponent(Heroes[id][slot + 1]), slots[slot]);
        // Dying is added only after the skills, because whether it fires HideEffectWhenDie depends
        // on the center skill the hero got, KaioKen or BatQuaiChuong.
        bool hasEffectsToHide = hero.GetComponent<KaioKen>() != null || hero.GetComponent<BatQuaiChuong>() != null;
        heroAnimator.AddState("Dying", 1, false, hasEffectsToHide ? new[] { Ev(0, "HideEffectWhenDie") } : new AnimationEvent[0]);
        // RigTransform reads the KaioKen component added above, so it has to come after the skills
        // are rigged.
        if (player is FastMovePlayerControler fast)
            RigTransform(fast, canvas);
        if (player is AutoDefPlayerController autoDef)
            autoDef.percentUseSpecialSkill = 0.5f;

        GameObject pausePanel = Panel("PausePanel", canvas);
        PausePanel pause = pausePanel.AddComponent<PausePanel>();
        // The panels start inactive, and Resume and PauseQuit call the PausePanel that sits on
        // that same panel.
        Btn("Resume", pausePanel.transform, pause.Resume);
        Btn("PauseQuit", pausePanel.transform, pause.Quit);
        GameObject gameOverPanel = Panel("GameOverPanel", canvas);
        GameOverPanel gameOver = gameOverPanel.AddComponent<GameOverPanel>();
        gameOver.txtScore = Label("GameOverScore", gameOverPanel.transform);
        gameOver.txtHiScore = Label("GameOverHiScore", gameOverPanel.transform);
        Button board = Btn("GameOverLeaderBoard", gameOverPanel.transform);
        board.onClick.AddListener(board.gameObject.AddComponent<LeaderBoardButton>().Click);
        gameOver.leaderBoardBtn = board.gameObject;
        // The leaderboard button starts hidden, while the game-over panel keeps a reference to it.
        board.gameObject.SetActive(false);
        Btn("Replay", gameOverPanel.transform, gameOver.Replay);
        Btn("GameOverQuit", gameOverPanel.transform, gameOver.Quit);
        Btn("Share", gameOverPanel.transform, gameOver.Share);
        Btn("RateGame", gameOverPanel.transform, gameOver.Rate);
        // GameController holds both panels and the coin display, and its Pause method is the
        // listener of the canvas Pause button.
        GameController controller = Obj("GameController").AddComponent<GameController>();
        controller.delayGameOver = 1.5f;
        controller.gameOverPanel = gameOverPanel;
        controller.pausePanel = pausePanel;
        controller.UICoin = uiCoin;
        Btn("Pause", canvas, controller.Pause);

        SpecialEffectsHelper effects = Obj("SpecialEffects").AddComponent<SpecialEffectsHelper>();
        // Six particle prefabs, each built through Engine.Prefab, fill the helper's effects array.
        effects.effects = new ParticleSystem[6];
        for (int i = 0; i < 6; i++)
            effects.effects[i] = Engine.Prefab(() => Particle("Effect" + i).gameObject).GetComponent<ParticleSystem>();
        effects.coin = Pickup("Coin");
        effects.health = Pickup("HealthDrop");
        effects.mana = Pickup("ManaDrop");

        Spawner spawner = Obj("Spawner").AddComponent<Spawner>();
        spawner.player = hero.transform;
        // The spawner follows the hero's transform and gets the six enemy prefabs.
        spawner.enemies = EnemyPrefabs();

        GeneratorBackgroundScript strip = Obj("Backgrounds").AddComponent<GeneratorBackgroundScript>();
        // The background prefab carries three sprites for BackgroundScript.
        strip.background = Engine.Prefab(() =>
        {
            GameObject b = Obj("Background");
            b.AddComponent<SpriteRenderer>();
            b.AddComponent<BackgroundScript>().sprites = Sprites(3);
            return b;
        });
        strip.player = hero.transform;
        strip.screenWidth = 10;
        // The strip starts with one instance of the background prefab already in its list.
        strip.currentBackgrounds = new System.Collections.Generic.List<GameObject> { (GameObject)UnityEngine.Object.Instantiate(strip.background) };
    }

    // ---- pieces ----

    static AnimationEvent Ev(float time, string message) => new AnimationEvent(time, message);
    /// <summary>
    /// Unlike Ev, On and Off make events that switch a target object active or inactive at the
    /// given time instead of sending a message.
    /// </summary>
    static AnimationEvent On(float time, GameObject target) => new AnimationEvent(time, target, true);
    static AnimationEvent Off(float time, GameObject target) => new AnimationEvent(time, target, false);

    /// <summary>A sprite with a box: a trigger for effects, solid for bodies.</summary>
    static void Body(GameObject go, float width, float height, bool trigger)
    {
        // The sprite and the box get the same size, so the drawn area and the collision area
        // match.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { size = new Vector2(width, height) };
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// Makes a Button with a child Fill image, adds the skill T, and stores the image in T's public
    /// foreGround field by reflection; Commands.Show reads that field back to print cooldowns.
    /// </summary>
    static T SkillButton<T>(string name, Transform canvas, float coolTimeMax) where T : AbstractButtonSkill
    {
        Button button = Btn(name, canvas);
        T skill = button.gameObject.AddComponent<T>();
        skill.coolTimeMax = coolTimeMax;
        Image fill = Obj(name + "Fill", button.transform).AddComponent<Image>();
        skill.GetType().GetField("foreGround").SetValue(skill, fill);
        return skill;
    }

    /// <summary>An effect on the hero that shows for half a second, then hides itself.</summary>
    static GameObject Flash(string name)
    {
        // Parented to the current hero, so Flash can run only after hero is set.
        GameObject go = Obj(name, hero.transform, false);
        go.AddComponent<HideShowScript>();
        go.AddComponent<Animator>().AddState("Show", 0.5f, false, Ev(0.5f, "Hide"));
        return go;
    }

    static ParticleSystem Particle(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<Renderer>();
        ParticleSystem particles = go.AddComponent<ParticleSystem>();
        // Each particle lives half a second.
        particles.startLifetime = 0.5f;
        return particles;
    }

    /// <summary>
    /// Coin and drop prefabs move at speed 5 through ItemMove.
    /// </summary>
    static GameObject Pickup(string name) => Engine.Prefab(() =>
    {
        GameObject go = Obj(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<ItemMove>().speed = 5;
        return go;
    });

    // ---- enemies ----

    static GameObject[] EnemyPrefabs()
    {
        // The fast enemy's PrepareFastAttack clip fires FastAttack at 0.5, its end.
        GameObject fast = Enemy<FastAttackEnemy>("FastAttackEnemy", 1,
            ("PrepareFastAttack", new[] { Ev(0.5f, "FastAttack") }), ("FastAttack", new AnimationEvent[0]));
        fast.GetComponent<FastAttackEnemy>().fastAttackSpeed = -8;
        GameObject appear = Enemy<AppearableEnemy>("AppearableEnemy", 1,
            ("SkillAttack", new[] { Ev(0.3f, "Shoot"), Ev(0.6f, "FinishSkillAttack") }));
        AppearableEnemy appearable = appear.GetComponent<AppearableEnemy>();
        appearable.percent_skill_attack = 0.7f;
        // The appearing enemy uses the fast enemy's prefab as its skill object, so fast must be
        // built first.
        appearable.skillObject = fast;
        appearable.spawmSkillPoint = Engine.Prefab(() => Obj("SkillPoint", appear.transform, 0.5f, 0)).transform;
        GameObject teleport = Enemy<TeleportableEnemy>("TeleportableEnemy", 2,
            ("Teleport", new[] { Ev(0.3f, "Teleport") }), ("Appear", new[] { Ev(0.2f, "ChangeTagToAppear"), Ev(0.3f, "SetNonTeleporting") }));
        teleport.GetComponent<TeleportableEnemy>().teleportDistance = 1.2f;
        // The spawner's list has six prefabs: health 1 for all but PullbackableEnemy and
        // TeleportableEnemy, which have 2.
        return new[]
        {
            Enemy<EnemyScript>("Enemy", 1),
            appear,
            fast,
            Enemy<LongAttacker>("LongAttacker", 1),
            Enemy<PullbackableEnemy>("PullbackableEnemy", 2),
            teleport,
        };
    }

    /// <summary>
    /// An enemy prefab: its own states (one without events loops) come after the shared ones; an
    /// AppearableEnemy starts in Appear.
    /// </summary>
    static GameObject Enemy<T>(string name, int health, params (string state, AnimationEvent[] events)[] own) where T : EnemyScript => Engine.Prefab(() =>
    {
        // Every enemy is tagged Enemy and gets a solid 1 by 2 box and a Rigidbody2D.
        GameObject go = Obj(name);
        go.tag = "Enemy";
        Body(go, 1, 2, false);
        go.AddComponent<Rigidbody2D>();
        Animator animator = go.AddComponent<Animator>();
        if (typeof(T) == typeof(AppearableEnemy))
            animator.AddState("Appear", 0.5f, false, Ev(0.5f, "Appear"));
        animator.AddState("Running", 1, true);
        animator.AddState("Idle", 1, true);
        animator.AddState("Attack", 0.5f, false, Ev(0.3f, "CastAttack"));
        animator.AddState("GetHit", 0.3f, false, Ev(0.3f, "EndStun"));
        animator.AddState("Dying", 0.2f, false, Ev(0.1f, "Remove"));
        // Each state of the enemy's own gets length 1; for example, TeleportableEnemy's Teleport
        // sends Teleport at 0.3 and does not loop.
        foreach (var (state, events) in own)
            animator.AddState(state, 1, events.Length == 0, events);
        go.AddComponent<DetectorCollision>();
        // Drop chances are 0.1 for life, 0.2 for mana and 0.5 for a coin worth 10.
        ItemDrop drop = go.AddComponent<ItemDrop>();
        drop.percentLife = 0.1f;
        drop.percentMana = 0.2f;
        drop.percentCoin = 0.5f;
        drop.coinValue = 10;
        T enemy = go.AddComponent<T>();
        enemy.rayOrigion = Obj("RayOrigin", go.transform).transform;
        // Every enemy's moveSpeed is negative, the same sign as FastAttackEnemy's fastAttackSpeed.
        enemy.moveSpeed = -1.5f;
        enemy.attackLength = 0.6f;
        enemy.smallDelayAfterAttack = 0.5f;
        enemy.health = health;
        return go;
    });
}
