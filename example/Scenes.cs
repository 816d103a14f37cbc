// The engine's part that scene files play in Unity: the three build scenes, built in code with
// the objects, components and Inspector values that the scripts read. Art is blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

public static class Scenes
{
    /// <summary>
    /// Levels are numbered 0 to 12, so the arrays indexed by level number below hold LevelCount + 1
    /// = 13 entries.
    /// </summary>
    public const int LevelCount = 12;

    /// <summary>
    /// The key of each builder is the build index: 0 is the splash, 1 the menu and 2 the gameplay
    /// scene. Engine.LoadPending calls the builder when that index is loaded.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, Splash);
        Engine.RegisterScene(1, Menu);
        Engine.RegisterScene(2, Gameplay);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// An asset carries nothing but its name, so that output such as a sound line shows which asset
    /// was meant.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// The Text sits on a new child object of that name, not on the parent.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "") => Add<Text>(Obj(name, parent), t => t.text = text);

    /// <summary>
    /// The optional setter fills in the Inspector values directly after the component is added.
    /// </summary>
    static T Add<T>(GameObject go, System.Action<T> set = null) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// The BoxCollider is what Host.Touch needs in order to deliver trigger messages. The tag
    /// defaults to Untagged.
    /// </summary>
    static GameObject Trigger(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = Obj(name, parent, active);
        go.AddComponent<BoxCollider>();
        go.tag = tag;
        return go;
    }

    static void Splash()
    {
        Add<SplashVideo>(Obj("SplashVideo"), s => s.pelderixSplash = true);
        var sound = Obj("SoundManager_Script");
        Add<AudioListener>(sound);
        // These four AudioSources have no clip and keep playOnAwake true. Enabling them therefore
        // plays nothing, because an AudioSource plays on enable only when it also has a clip.
        foreach (var role in new[] { "Music", "Effects", "Clicks", "Results" })
            Add<AudioSource>(Obj(role, sound));
        Add<SoundManager_Script>(sound, s =>
        {
            s.mmSound = Asset<AudioClip>("MainMenuMusic");
            s.gpSound = Asset<AudioClip>("GameplayMusic");
            s.buttonClick = Asset<AudioClip>("ButtonClick");
            s.levelFail = Asset<AudioClip>("LevelFail");
            s.levelComplete = Asset<AudioClip>("LevelComplete");
        });
    }

    static void Menu()
    {
        // These seven IDs fill SKUS[0] to SKUS[6] in this order.
        var skus = new[] { "remove_ads", "unlock_all_levels", "coins_pack_1", "coins_pack_2", "coins_pack_3", "unlock_all_cars", "unlock_everything" };
        var inApp = Add<PELDERIXInAppPurchases>(Obj("pelderixInApp"), p => p.SKUS = skus.Select(id => new PELDERIXInAppPurchases.Item { ID = id }).ToArray());
        // ConsoliRef starts inactive, so its Awake does not run and ConsoliAds.Instance stays null
        // until something activates it. Until then, ads count as not removed.
        var consoli = Obj("ConsoliRef", null, false);
        Add<ConsoliAds>(consoli, c => { c.rateUsURL = "https://example.com/rate-us"; c.moreFunURL = "https://example.com/more-apps"; });

        var main = Obj("main_menu_screen");
        var selection = Obj("level_selection", null, false);
        var aboutUs = Obj("aboutUs_Dialoug", null, false);
        var settings = Obj("settings_Dialoug", null, false);
        var levels = Obj("levelParent", selection);
        // Builds LevelButton1 to LevelButton12 under levelParent, each one not interactable and
        // with a Lock child.
        for (int i = 1; i <= LevelCount; i++)
        {
            var button = Obj("LevelButton" + i, levels);
            Add<Button>(button, b => b.interactable = false);
            Obj("Lock", button);
        }
        var sheet = Obj("inAppSheet", null, false);
        var removeAds = Obj("RemoveAdsButton", main);
        var unlockAll = Obj("unlockAllButton", selection);
        // Five sprites, matching the five privacyLinks by index.
        var privacyImages = Enumerable.Range(0, 5).Select(i => Asset<Sprite>("Privacy" + i)).ToArray();
        // Both sliders start at 1, and their listeners are attached only afterwards, so that first
        // value reaches no listener.
        var sliders = new[] { "volumeSilder_ref", "musicSilder_ref" }.Select(n => Add<Slider>(Obj(n, settings), s => s.value = 1f)).ToArray();
        // SoundManager_Script._instance is read when a slider changes, not while this scene is
        // being built.
        sliders[0].onValueChanged.AddListener(v => SoundManager_Script._instance.changeVolume());
        sliders[1].onValueChanged.AddListener(v => SoundManager_Script._instance.changeMusic_Vol());

        Add<Menus_Script_Handler>(Obj("Menus_Script_Handler"), m =>
        {
            // Each scene has its own loadingScreenObject, built here as an inactive root.
            m.loadingScreenObject = Obj("loadingScreenObject", null, false);
            m.main_menu_screen = main;
            m.level_selection = selection;
            m.unlockAllButton = unlockAll;
            m.RemoveAdsButton = removeAds;
            m.rewardedAdsButton = Obj("rewardedAdsButton", selection);
            m.privacyButton = Obj("privacyButton", main);
            Add<Image>(m.privacyButton);
            m.inAppSheet = sheet;
            m.aboutUs_Dialoug = aboutUs;
            m.aboutUs_text = "About us";
            m.aboutUs_Text_UI = Label("aboutUs_Text_UI", aboutUs);
            // Four objects, named aboutUsDialoug_InteractiveButtons0 to 3, under the about dialog.
            m.aboutUsDialoug_InteractiveButtons = Enumerable.Range(0, 4).Select(i => Obj("aboutUsDialoug_InteractiveButtons" + i, aboutUs)).ToArray();
            m.settings_Dialoug = settings;
            // The three quality buttons are Images under settings, and the six sprites below give
            // each button an on look and an off look.
            m.lowButton = Add<Image>(Obj("lowButton", settings));
            m.mediumButton = Add<Image>(Obj("mediumButton", settings));
            m.highButton = Add<Image>(Obj("highButton", settings));
            m.lowButton_ON = Asset<Sprite>("LowOn");
            m.mediumButton_ON = Asset<Sprite>("MediumOn");
            m.highButton_ON = Asset<Sprite>("HighOn");
            m.lowButton_OFF = Asset<Sprite>("LowOff");
            m.mediumButton_OFF = Asset<Sprite>("MediumOff");
            m.highButton_OFF = Asset<Sprite>("HighOff");
            m.fb_Link = "https://facebook.com/example";
            m.youTube_Link = "https://youtube.com/example";
            m.gPlus_Link = "https://plus.google.com/example";
            m.twitterLink = "https://twitter.com/example";
            m.levelParent = levels;
            m.pelderixStore = true;
            m.pelderixInApp = inApp;
            m.volumeSilder_ref = sliders[0];
            m.musicSilder_ref = sliders[1];
            m.privacyLinks = Enumerable.Range(0, 5).Select(i => "https://example.com/privacy" + i).ToArray();
            m.privacyImages = privacyImages;
            m.ConsoliRef = consoli;
        });

        // The store handler is given the same removeAds, unlockAll, inAppSheet and inApp objects
        // as Menus_Script_Handler, not copies.
        Add<MyStoreHandler>(Obj("MyStoreHandler"), s =>
        {
            // Index i holds i * 100, so level 5 rewards 500 and level 0 rewards 0, giving 13
            // entries.
            s.totalRewardsPerLevel = Enumerable.Range(0, LevelCount + 1).Select(i => i * 100).ToArray();
            // Three prices, in the same order as the three packs below.
            s.costOfProduct = new[] { 500, 1000, 2000 };
            s.videoReward = 100;
            s.firstPack = 500;
            s.secondPack = 1000;
            s.thirdPack = 2500;
            s.RemoveAdsButton = removeAds;
            s.unlockAllButton = unlockAll;
            s.inAppSheet = sheet;
            s.pelderixInApp = inApp;
        });
    }

    // A dialog holding its Text at child 1 / child 0.
    static GameObject Dialog(string name)
    {
        // The dialog starts inactive, with Title as child 0 and Panel as child 1.
        var dialog = Obj(name, null, false);
        Obj("Title", dialog);
        Label("Text", Obj("Panel", dialog));
        return dialog;
    }

    static GameObject Walker(string name)
    {
        // A walker is an inactive root tagged Player, with a BoxCollider and the third person
        // controller.
        var go = Trigger(name, null, false, "Player");
        go.AddComponent<vThirdPersonController>();
        return go;
    }

    static GameObject Vehicle(string name)
    {
        var go = Trigger(name, null, false, "Player");
        go.AddComponent<RCC_CarControllerV3>();
        return go;
    }

    /// <summary>
    /// An entry point is an inactive, untagged trigger whose PlayerEntering_Car has
    /// enableCarControls set.
    /// </summary>
    static GameObject Entry(string name) => Add<PlayerEntering_Car>(Trigger(name, null, false), p => p.enableCarControls = true).gameObject;

    static LevelTaskHandler Spot(string name, GameObject level, bool active, bool final) =>
        Add<LevelTaskHandler>(Trigger(name, level, active), s => s.finalSpot = final);

    /// <summary>
    /// The Animator on the timer text starts disabled.
    /// </summary>
    static GameObject TimerText(GameObject parent)
    {
        var go = Obj("TimerText", parent);
        go.AddComponent<Text>();
        Add<Animator>(go, a => a.enabled = false);
        return go;
    }

    static void Gameplay()
    {
        var g = Add<Gameplay_Script_Handler>(Obj("Gameplay_Script_Handler"));
        // The siren's AudioSource is disabled, so it stays silent at load. Enabling it later plays
        // Siren, because it keeps playOnAwake true and has a clip.
        Add<AudioSource>(g.gameObject, a => { a.clip = Asset<AudioClip>("Siren"); a.enabled = false; });
        g.objective_dailoug = Dialog("objective_dailoug");
        g.secObjective_dailoug = Dialog("secObjective_dailoug");
        // Twelve entries at indices 0 to 11, so level 1's text is at index 0. This differs from
        // the arrays indexed by level number, which hold 13 entries.
        g.objectiveText = Enumerable.Range(1, LevelCount).Select(i => "Objective of level " + i).ToArray();
        // Eleven entries, indexed 0 to 10.
        g.secObjective = Enumerable.Range(0, 11).Select(i => "Secondary objective " + i).ToArray();
        g.gp_1 = Obj("gp_1", null, false);
        g.gp_2 = Obj("gp_2", null, false);
        g.gp_3 = Obj("gp_3", null, false);
        g.loadingScreenObject = Obj("loadingScreenObject", null, false);
        g.pause_dailoug = Obj("pause_dailoug", null, false);
        g.level_fail = Obj("level_fail", null, false);
        g.level_complete = Obj("level_complete", null, false);
        g.rate_us_dialoug = Obj("rate_us_dialoug", null, false);
        g.CityMap = Obj("CityMap");
        g.fadeToBlack = Obj("fadeToBlack", null, false);
        g.fadeToBlack.AddComponent<Animator>();
        g.vehicleControls = Obj("vehicleControls", null, false);
        g.thirdPersonControl = Obj("thirdPersonControl", null, false);
        g.thirdPersonPlayerCam = Obj("thirdPersonPlayerCam", null, false);
        g.vehicleCam = Obj("vehicleCam", null, false);
        g.vehicleCam.AddComponent<RCC_Camera>();
        g.thirdPersonPlayer = Walker("thirdPersonPlayer");
        g.thirdPersonPlayer2 = Walker("thirdPersonPlayer2");
        g.thirdPersonPlayer2Cam = Obj("thirdPersonPlayer2Cam", null, false);
        g.playerCar = Vehicle("playerCar");
        g.playerFireTruck = Vehicle("playerFireTruck");
        g.playerCarEnter = Entry("playerCarEnter");
        g.playerTruckEnter = Entry("playerTruckEnter");
        g.fireFighterClothes = Obj("fireFighterClothes", null, false);
        g.civilClothes = Obj("civilClothes");
        g.timerBg = Obj("timerBg", null, false);
        var timerText = TimerText(g.timerBg);
        Add<TimeScript>(g.timerBg, t => { t.TimerText = timerText.GetComponent<Text>(); t.mm_ss = true; });
        g.hoseInHand_Person = Obj("hoseInHand_Person");
        g.civilClothes_tex = Asset<Texture>("CivilPants");
        g.firefighterClothes_tex = Asset<Texture>("FirefighterPants");
        g.pantsMaterial = Asset<Material>("Pants");
        g.joystick = Obj("joystick", Obj("JoystickCanvas", null, false)).AddComponent<InvectorJoystick>();
        g.imageParent = Add<Image>(Obj("imageParent", null, false));
        g.imageFiller = Add<Image>(Obj("imageFiller", null, false), i => i.fillAmount = 0f);
        // Thirteen active roots, one per level number from 0 to 12.
        g.fireInLevels = Enumerable.Range(0, LevelCount + 1).Select(i => Obj("fireInLevels" + i)).ToArray();
        // Eighteen inactive cutscene roots, each given three inactive Shot children below.
        g.Cutscene_level_1 = Enumerable.Range(0, 18).Select(i => Obj("Cutscene_level_1" + i, null, false)).ToArray();
        foreach (var cutscene in g.Cutscene_level_1)
            for (int i = 0; i < 3; i++)
                Obj("Shot" + i, cutscene, false);
        // Protocol is an inactive trigger with its own TimerText, separate from the timer under
        // timerBg.
        g.Protocol = Trigger("Protocol", null, false);
        var protocolText = TimerText(g.Protocol);
        g.Protocol_Detection_Script = Add<Protocol_Detection_Script>(g.Protocol, p => p.TimerText = protocolText.GetComponent<Text>());
        g.mSirenOff = Obj("mSirenOff", null, false);
        g.mSirenOn = Obj("mSirenOn");
        g.Tempcamera = Obj("Tempcamera");
        g.mBreakfast = Obj("mBreakfast", null, false);
        g.mCrouchBtn = Obj("mCrouchBtn");
        g.mBreakFastOnStove = Obj("mBreakFastOnStove");
        // The thief is an inactive trigger tagged Thief rather than Player.
        g.mThief = Trigger("mThief", null, false, "Thief");
        g.mQuizCanvas = Obj("mQuizCanvas", null, false);
        g.TreeToBreak = Obj("TreeToBreak");
        // Five kinematic Rigidbody pieces under TreeToBreak.
        for (int i = 0; i < 5; i++)
            Add<Rigidbody>(Obj("Piece" + i, g.TreeToBreak), r => r.isKinematic = true);
        g.Axe = Obj("Axe", null, false);
        g.Hammer = Obj("Hammer", null, false);
        g.AppleCollectorScreen = Obj("AppleCollectorScreen", null, false);
        g.ArrowScript = Add<ArrowHandlerScript>(Obj("ArrowScript"));

        // Level N: child 0 vehicle spawn, child 1 player spawn, then a spot that hands on to the
        // final spot, and last the level-complete trigger.
        g.totalLevels_Parent = Obj("totalLevels_Parent");
        var cutScenes = new GameObject[LevelCount + 1];
        g.ArrowScript.targets = new Transform[LevelCount + 1];
        // The loop runs i from 0 to LevelCount inclusive, building Level0 to Level12, all inactive
        // under totalLevels_Parent.
        for (int i = 0; i <= LevelCount; i++)
        {
            var level = Obj("Level" + i, g.totalLevels_Parent, false);
            // Spawns are 100 units apart along x. For Level3, the vehicle spawns at (300, 0, 0)
            // and the player at (300, 0, 10).
            Obj("VehicleSpawn", level).transform.position = new Vector3(100 * i, 0, 0);
            Obj("PlayerSpawn", level).transform.position = new Vector3(100 * i, 0, 10);
            // Spot starts active and Spot2 inactive, and Spot names Spot2 as the trigger it spawns
            // next. Spot is child 2 and Spot2 is child 3.
            var spot = Spot("Spot", level, true, false);
            var final = Spot("Spot2", level, false, true);
            spot.spawnNextTrigger = final.gameObject;
            // Level4 alone puts three more triggers between Spot2 and CompleteTrigger.
            // CompleteTrigger is therefore child 7 there and child 4 in every other level.
            if (i == 4)
                MomTasks(level);
            Spot("CompleteTrigger", level, false, true);
            // Add runs this lambda at once, so it reads the current i. A call made after the loop
            // would see the shared loop variable at 13.
            Add<SecondaryObjective_Assign>(level, s => s.objectives = new[] { "Level " + i + " first step", "Level " + i + " second step" });
            // The arrow's targets are indexed by level number, each one that level's Spot2.
            g.ArrowScript.targets[i] = final.transform;
            cutScenes[i] = Obj("cutScenes" + i, null, false);
        }
        // The arrow points at level 0's Spot2 from the start, because ArrowHandlerScript.Update
        // reads target.position every frame.
        g.ArrowScript.target = g.ArrowScript.targets[0];
        Add<CutSceneHandler>(Obj("CutSceneHandler"), c =>
        {
            c.cutScenes = cutScenes;
            // Every cutscene is held for 3 seconds before the 1 second fade in CutSceneHandler.
            c.cutSceneLengths = Enumerable.Range(0, LevelCount + 1).Select(i => 3f).ToArray();
        });

        // An active root trigger, unlike most of the triggers above.
        Add<Prison_Caught_Detection>(Trigger("Prison_Caught_Detection"));
        Quiz(g.mQuizCanvas);
        HomeWork();
    }

    static void MomTasks(GameObject level)
    {
        // MomTask is an active trigger under Level4, with the child objects its script uses built
        // inside the setter.
        var mom = Trigger("MomTask", level);
        Add<MomTask>(mom, m =>
        {
            m.Footpair = Obj("Footpair", mom);
            m.Dialoguebox = Obj("Dialoguebox", mom, false);
            m.fadein = Obj("fadein", mom, false);
            m.ItemTopick = Obj("ItemTopick", mom);
        });
        var mom1 = Trigger("MomTask1", level);
        // The footsteps source is disabled, and enabling it plays Footsteps, because it keeps
        // playOnAwake true.
        Add<AudioSource>(mom1, a => { a.clip = Asset<AudioClip>("Footsteps"); a.enabled = false; });
        Add<MomTask1>(mom1, m => m.Footpair = Obj("Footpair", mom1, false));
        var pass = Trigger("Passthroughsiound", level);
        // This trigger and its source are active at load, so playOnAwake is turned off to keep
        // PassBy from playing when the scene loads.
        Add<AudioSource>(pass, a => { a.clip = Asset<AudioClip>("PassBy"); a.playOnAwake = false; });
        pass.AddComponent<Passthroughsiound>();
    }

    /// <summary>
    /// An option is a Button with a Label child for its text.
    /// </summary>
    static Button Option(string name, GameObject parent)
    {
        var button = Add<Button>(Obj(name, parent));
        Label("Label", button.gameObject);
        return button;
    }

    /// <summary>
    /// The quiz objects are built under mQuizCanvas, which starts inactive, and mQuizScreen refers
    /// back to that canvas.
    /// </summary>
    static void Quiz(GameObject canvas)
    {
        var quiz = Obj("QuizScreenHandler", canvas);
        Add<QuizScreenHandler>(quiz, q =>
        {
            q.QuestionPanel = Obj("QuestionPanel", quiz);
            q.EquationText = Label("EquationText", q.QuestionPanel);
            q.Option1 = Option("Option1", q.QuestionPanel);
            q.Option2 = Option("Option2", q.QuestionPanel);
            q.RightAnwerByUserText = Label("RightAnwerByUserText", quiz);
            q.WrongAnswerByUserText = Label("WrongAnswerByUserText", quiz);
            q.AlertRight = Obj("AlertRight", quiz, false);
            q.AlertWrong = Obj("AlertWrong", quiz, false);
            q.mQuizScreen = canvas;
        });
    }

    static void HomeWork()
    {
        var canvas = Obj("mStudyCanvas", null, false);
        // RightTexture[i] and WrongTextures[i] belong to the same animal, in the order Cat, Dog,
        // Owl.
        string[] animals = { "Cat", "Dog", "Owl" };
        Add<HomeWorkHandler>(Obj("HomeWorkHandler", canvas), h =>
        {
            h.RightTexture = animals.Select(a => Asset<Sprite>(a + "Right")).ToArray();
            h.WrongTextures = animals.Select(a => Asset<Sprite>(a + "Wrong")).ToArray();
            h.RightButtons = Enumerable.Range(0, 3).Select(i => Picture("RightButtons" + i, canvas)).ToArray();
            h.WrongButtons = Enumerable.Range(0, 3).Select(i => Picture("WrongButtons" + i, canvas)).ToArray();
            h.Ok_Button = Obj("Ok_Button", canvas, false);
            h.mStudyCanvas = canvas;
        });
    }

    /// <summary>
    /// The Image is added before the Button, so it comes first in the object's components.
    /// </summary>
    static Button Picture(string name, GameObject parent)
    {
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }
}
