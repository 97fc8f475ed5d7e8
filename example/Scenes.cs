/*
 * Registers and launches the scenes and holds the helpers every builder uses. Register adds the
 * menu and one level per hero to Engine, with each level lambda keeping its own hero id. Launch
 * then loads the menu, creates the back-button overlay and runs one frame. BuildMenu wires the
 * menu's panels, buttons and labels to their scripts. Obj, Label, Btn and Panel create named
 * objects under a parent. Each scene builder starts with Managers, so the menu and every level
 * create the same manager objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scene files: scene 0 is the menu, scenes 1 to 15 the level of hero id 0
/// to 14. Each builder makes the objects and sets the fields that a Unity scene would hold.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Fifteen heroes: scene indexes 1 to 15 and character ids 0 to 14, one per Heroes row.
    /// </summary>
    public const int HeroCount = 15;

    public static void Register()
    {
        Engine.AddScene("Menu", BuildMenu);
        for (int id = 0; id < HeroCount; id++)
        {
            // A fresh copy per iteration, so each lambda keeps its own id instead of sharing the
            // for loop's single variable.
            int hero = id;
            // Scene names count from 1: hero 0 is Level1 and hero 14 is Level15.
            Engine.AddScene("Level" + (id + 1), () => BuildLevel(hero));
        }
    }

    /// <summary>Launches the game: the menu first, then the plugin's Back overlay, which belongs to the first scene.</summary>
    public static void Launch()
    {
        // Register must run before LoadScene(0), so that index 0, the first scene added, is the
        // menu.
        Register();
        Engine.LoadScene(0);
        WP8NativePreviewBackButton.Create();
        // One frame runs before Launch returns, ahead of the first command.
        Engine.Frame();
    }

    // ---- helpers ----

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // SetParent with worldPositionStays false keeps the local transform as created; a null
        // parent puts the object at the scene root.
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static GameObject Obj(string name, Transform parent, float x, float y)
    {
        GameObject go = Obj(name, parent);
        // The position is local, so x and y are relative to the parent, or world coordinates for a
        // root object.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, Transform parent, UnityAction onClick = null, bool interactable = true)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        // Buttons are interactable by default; the daily reward day buttons are built with false.
        b.interactable = interactable;
        if (onClick != null)
            b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>
    /// Panels start hidden unless active is passed, as it is for MainPanel and CharacterPanel.
    /// </summary>
    static GameObject Panel(string name, Transform parent, bool active = false) => Obj(name, parent, active);

    static Sprite[] Sprites(int n)
    {
        var sprites = new Sprite[n];
        for (int i = 0; i < n; i++)
            sprites[i] = new Sprite { name = "sprite" + i };
        return sprites;
    }

    /// <summary>
    /// Index 0 is named on and index 1 off.
    /// </summary>
    static Sprite[] OnOff() => new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };

    /// <summary>The managers that live through every scene; a later copy destroys itself.</summary>
    static void Managers()
    {
        Obj("DataScript").AddComponent<DataScript>();
        Obj("CoinManager").AddComponent<CoinManager>();
        GameObject sound = Obj("SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        // Every public AudioClip field of SoundManager gets its own clip named after the field.
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip))
                f.SetValue(soundManager, new AudioClip { name = f.Name });
        Obj("DataManager").AddComponent<DataManager>();
        Obj("AdmobManager").AddComponent<AdmobManager>();
        Obj("GameService").AddComponent<GameService>();
    }

    // ---- scene 0 ----

    static void BuildMenu()
    {
        Managers();
        Transform canvas = Obj("Canvas").transform;
        Text coins = Label("Coins", canvas);
        coins.gameObject.AddComponent<CoinScript>().numCoin = coins;

        GameObject main = Panel("MainPanel", canvas, true);
        GameObject charPanel = Panel("CharacterPanel", main.transform, true);
        GameObject shop = Panel("ShopPanel", canvas);
        GameObject exit = Panel("ExitPanel", canvas);
        GameObject network = Panel("NetworkPopup", canvas);
        GameObject tutorial = Panel("TutorialPanel", canvas);
        GameObject days = Panel("DailyRewardPanel", canvas);
        GameObject receive = Panel("ReceivePanel", canvas);
        GameObject rate = Panel("RatePanel", canvas);
        GameObject bonusPanel = Panel("BonusPanel", canvas);

        CharacterSystem characters = Obj("CharacterSystem").AddComponent<CharacterSystem>();
        // maxId is the last valid id: 15 - 1 = 14.
        characters.maxId = HeroCount - 1;
        characters.sprites = Sprites(HeroCount);
        characters.charsColor = new Color[HeroCount];
        for (int i = 0; i < HeroCount; i++)
            characters.charsColor[i] = new Color(1, 1 - i / 20f, 1 - i / 30f, 1);
        characters.characterImage = Obj("HeroImage", charPanel.transform).AddComponent<Image>();
        characters.unlockButton = Btn("Unlock", charPanel.transform, characters.Unlock);
        characters.unlockBtnText = Label("HeroLabel", characters.unlockButton.transform);
        Btn("Next", charPanel.transform, characters.Next);
        Btn("Previous", charPanel.transform, characters.Previous);

        MenuScreenScript menuScreen = Obj("MenuScreen").AddComponent<MenuScreenScript>();
        menuScreen.stateNetwordPopup = network;
        Btn("NetworkClose", network.transform, menuScreen.HideStateNetworkPopup);
        Btn("Play", main.transform, menuScreen.StartGame);
        Btn("Rate", main.transform, menuScreen.Rate);

        MenuControler menu = Obj("MenuControler").AddComponent<MenuControler>();
        menu.mainPanel = main;
        menu.selectCharPanel = charPanel;
        menu.shopPanel = shop;
        menu.exitPanel = exit;
        Btn("Shop", main.transform, menu.OpenShop);
        Btn("CloseShop", shop.transform, menu.CloseShop);
        Btn("ExitYes", exit.transform, menu.Quit);
        Btn("ExitNo", exit.transform, menu.CancelQuit);

        ShopScript shopScript = shop.AddComponent<ShopScript>();
        Btn("BuyHealth", shop.transform, shopScript.BuyHealth);
        Btn("BuyMana", shop.transform, shopScript.BuyMana);
        Text health = Label("HealthPotions", shop.transform);
        health.gameObject.AddComponent<HealthScript>().numHealth = health;
        Text mana = Label("ManaPotions", shop.transform);
        mana.gameObject.AddComponent<ManaScript>().numMana = mana;

        DailyRewardController daily = Obj("DailyRewardSystem").AddComponent<DailyRewardController>();
        daily.receivePanel = receive;
        daily.scrollRewardPanel = days;
        daily.receiveCoinText = Label("ReceiveText", receive.transform);
        ReceiveRewardPanel receivePanel = receive.AddComponent<ReceiveRewardPanel>();
        Btn("ReceiveOK", receive.transform, receivePanel.GetReward);
        daily.dayButtons = new Button[7];
        for (int i = 0; i < 7; i++)
        {
            int day = i + 1;
            // day is copied per iteration so each button reports its own day from 1; Day3 calls
            // ButtonRewardClick(3). The day buttons start non-interactable, with their Animators
            // disabled.
            daily.dayButtons[i] = Btn("Day" + day, days.transform, () => daily.ButtonRewardClick(day), false);
            daily.dayButtons[i].gameObject.AddComponent<Animator>().enabled = false;
        }
        Button dailyButton = Btn("DailyReward", main.transform);
        dailyButton.gameObject.AddComponent<Animator>();
        DailyRewardButton dailyRewardButton = dailyButton.gameObject.AddComponent<DailyRewardButton>();
        dailyRewardButton.scrollDailyRewardPanel = days;
        dailyButton.onClick.AddListener(dailyRewardButton.GetReward);

        BonusCoinScript bonus = Obj("BonusSystem").AddComponent<BonusCoinScript>();
        bonus.demandPanel = rate;
        bonus.getBonusCoinPanel = bonusPanel;
        bonus.getBonusCoinButton = Btn("Bonus", main.transform, bonus.GetBonusCoinButtonClick).gameObject;
        // The bonus button starts hidden, and BonusCoinScript keeps the object.
        bonus.getBonusCoinButton.SetActive(false);
        Btn("RateBonus", rate.transform, bonus.RateButtonClick);
        Btn("BonusOK", bonusPanel.transform, bonus.OKButonClick);

        InappPurchasesManager purchases = Obj("InappPurchases").AddComponent<InappPurchasesManager>();
        // The single purchase item id.
        purchases.idItem = new[] { "removeAds" };
        purchases.removeAdsButton = Btn("RemoveAds", main.transform, purchases.BuyRemoveAds).gameObject;

        Button soundButton = Btn("Sound", main.transform);
        soundButton.gameObject.AddComponent<Image>();
        SoundButton sound = soundButton.gameObject.AddComponent<SoundButton>();
        sound.states = OnOff();
        soundButton.onClick.AddListener(sound.Click);
        Button musicButton = Btn("Music", main.transform);
        musicButton.gameObject.AddComponent<Image>();
        MusicButton music = musicButton.gameObject.AddComponent<MusicButton>();
        music.states = OnOff();
        musicButton.onClick.AddListener(music.Click);

        Button leaderBoardButton = Btn("LeaderBoard", main.transform);
        // The level's game-over panel uses the same LeaderBoardButton script.
        leaderBoardButton.onClick.AddListener(leaderBoardButton.gameObject.AddComponent<LeaderBoardButton>().Click);

        Button tutorialButton = Btn("Tutorial", main.transform);
        TutorialButton tutorialScript = tutorialButton.gameObject.AddComponent<TutorialButton>();
        tutorialScript.tutorialPanel = tutorial;
        tutorialButton.onClick.AddListener(tutorialScript.ShowTutorial);
        // The close button hides the tutorial panel through a HideShowObject on the panel itself.
        Btn("TutorialClose", tutorial.transform, tutorial.AddComponent<HideShowObject>().Hide);
    }
}
