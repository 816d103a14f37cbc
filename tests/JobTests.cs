/*
 * Drives the game through each menu, store and gameplay job and then checks the results. Tests
 * call handler methods, send input and trigger commands with Run, and advance time with Wait. They
 * assert on the scene index, active objects, PlayerPrefs and the printed log. Printed gathers
 * lines such as "Ad:", "Sound:" and "Open URL:", so Contains shows that something happened and
 * Count shows how many times. The gameplay tests first reach a level through Play,
 * PlayToSecondaryOk or TakeTheFireTruck, and each wait is set just past the delay it must cross.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, numbered as there.
public class JobTests : GameTest
{
    /// <summary>
    /// With no setup, the startup run alone must have printed the movie line and ended on build
    /// index 1 with the main menu shown.
    /// </summary>
    [Fact]
    public void Job01_Start_PlaysTheFlaggedMovieThenOpensTheMainMenu()
    {
        Assert.Contains("Movie: PELDERIX.mp4 (CancelOnInput)", Printed);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Active("main_menu_screen"));
    }

    [Fact]
    public void Job02_MenuStart_AppliesSavedVolumesAndShowsTheArmedAdOnceAfterLoading()
    {
        // The volumes and the armed ad flag are stored before scene 1 loads because the menu reads
        // them when it starts, and the single Engine.Frame lets that start run.
        PlayerPrefs.SetFloat("savedVolume", 0.4f);
        PlayerPrefs.SetFloat("savedMusicVolume", 0.3f);
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        SceneManager.LoadScene(1);
        Engine.Frame();
        Assert.Equal(0.4f, Find("volumeSilder_ref").GetComponent<Slider>().value);
        Assert.Equal(0.3f, Find("SoundManager_Script/Music").GetComponent<AudioSource>().volume);
        // The saved general volume of 0.4 drives both the slider and AudioListener.volume, while
        // the music source takes its own saved 0.3.
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.True(Active("loadingScreenObject"));
        Assert.Contains("Ad: banner", Printed);
        // 5.1 s is just past the loading delay; the interstitial counts exactly once and
        // ChartBoastPart reads back 0, so the armed ad fires once and then disarms.
        Wait(5.1);
        Assert.False(Active("loadingScreenObject"));
        Assert.Equal(1, Count("Ad: interstitial 1"));
        Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
    }

    [Fact]
    public void Job03_StoreFlag_PicksThePrivacyLinkAndImageAndShowsSocialButtons()
    {
        // The store flag in the default state picks the first privacy sprite and the first privacy
        // link, and privacyButton_Click then opens that link.
        Assert.Equal("Privacy1", Find("privacyButton").GetComponent<Image>().sprite.name);
        Assert.True(Find("aboutUsDialoug_InteractiveButtons0").activeSelf);
        Call("Menus_Script_Handler", "privacyButton_Click");
        Assert.Contains("Open URL: https://example.com/privacy1", Printed);
        Assert.True(Active("RemoveAdsButton"));
    }

    [Fact]
    public void Job04_AboutUsAndSettings_OpenCloseAndOpenTheirAddresses()
    {
        Call("Menus_Script_Handler", "aboutUsDialoug", true);
        Assert.True(Active("aboutUs_Dialoug"));
        Assert.Equal("About us", TextOf("aboutUs_Text_UI"));
        Call("Menus_Script_Handler", "aboutUsDialoug", false);
        // Opening settings right after About us is closed must leave About us hidden, so the two
        // dialogs are not shown together.
        Call("Menus_Script_Handler", "settingsDialoug", true);
        Assert.False(Active("aboutUs_Dialoug"));
        Assert.True(Active("settings_Dialoug"));
        // Contains checks only that each address was opened at some point, not the order in which
        // the buttons opened them.
        foreach (var button in new[] { "rateUSButton", "moreAppsButton", "visitFacebook", "visitYoutube", "visitTwitter", "visitGooglePlus" })
            Call("Menus_Script_Handler", button);
        foreach (var url in new[] { "example.com/rate-us", "example.com/more-apps", "facebook.com", "youtube.com", "twitter.com", "plus.google.com" })
            Assert.Contains("Open URL: https://" + url, Printed);
    }

    [Fact]
    public void Job05_VolumeSliders_ChangeTheSoundAreSavedAndAppliedAtTheNextMenuStart()
    {
        // Setting the slider values through Run fires their change handlers, which apply the
        // volume at once and save it; the saved general volume then reads back 0.5.
        Run("set volumeSilder_ref Slider value 0.5", "set musicSilder_ref Slider value 0.25");
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal(0.25f, Find("SoundManager_Script/Music").GetComponent<AudioSource>().volume);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("savedVolume"));
        // Going into level 1 and back home reloads the menu, so the sliders must show 0.5 and 0.25
        // restored from the saved values.
        Play(1);
        Call("Gameplay_Script_Handler", "home");
        Assert.Equal(0.5f, Find("volumeSilder_ref").GetComponent<Slider>().value);
        Assert.Equal(0.25f, Find("musicSilder_ref").GetComponent<Slider>().value);
    }

    [Fact]
    public void Job06_QualityButtons_SetLevelsOneThreeFiveAndTheirImages()
    {
        // Button numbers map to quality levels 1→1, 2→3 and 3→5; after each press only the pressed
        // button's sprite ends in "On" and the other two end in "Off".
        foreach (var (button, level, on) in new[] { (1, 1, "lowButton"), (2, 3, "mediumButton"), (3, 5, "highButton") })
        {
            Call("Menus_Script_Handler", "changeQuality_Settings", button);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
            foreach (var image in new[] { "lowButton", "mediumButton", "highButton" })
                Assert.EndsWith(image == on ? "On" : "Off", Find(image).GetComponent<Image>().sprite.name);
        }
    }

    [Fact]
    public void Job07_LevelSelection_ShowsUnlockedLevelsAndLoadsTheChosenOne()
    {
        Call("Menus_Script_Handler", "playButton");
        Assert.True(Active("level_selection"));
        // By default only level 1 is open: its lock is hidden and its button is clickable, while
        // level 2 still shows its lock.
        Assert.False(Active("LevelButton1/Lock"));
        Assert.True(Find("LevelButton1").GetComponent<Button>().interactable);
        Assert.True(Active("LevelButton2/Lock"));
        // Playing level 1 loads build index 2 and stores 1 as Selected_level.
        Call("Menus_Script_Handler", "PlayLevel", 1);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level"));
    }

    [Fact]
    public void Job08_RewardedAd_UnlocksOneMoreLevel()
    {
        Call("Menus_Script_Handler", "playButton");
        // The rewarded ad makes unlockLevel read 2 and hides level 2's lock, while unlockAllButton
        // stays shown.
        Call("Menus_Script_Handler", "showRewardedAd");
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(Active("LevelButton2/Lock"));
        Assert.True(Active("unlockAllButton"));
    }

    [Fact]
    public void Job09_MenuPurchases_UnpaidLogTheCancel()
    {
        // With no paid answer set, each purchase only logs its cancel line and restore reports
        // nothing, so unlockLevel stays unset at 0 and the remove ads button stays shown.
        Call("Menus_Script_Handler", "unlockAllButtonPressed");
        Call("Menus_Script_Handler", "RemoveAdsButtonPressed");
        Call("Menus_Script_Handler", "RestoreButtonClick");
        Assert.Contains("Unlock All(Levels) InApp Canceled", Printed);
        Assert.Contains("Remove Ads InApp Canceled", Printed);
        Assert.Contains("Billing: no purchases to restore", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Active("RemoveAdsButton"));
    }

    [Fact]
    public void Job10_Store_KeepsCoinsAndPaysVideoRewardsWhenItAsked()
    {
        // 600 coins are set and read back, 3 levels pay 300, and product 1 costs 1000; product 0
        // can be bought but product 1 then cannot, and after the video reward totalCoins_Earned
        // must read 700.
        var store = MyStoreHandler.myStoreInstance;
        store.setTotalCoins(600);
        Assert.Equal(600, store.getTotalCoins());
        Assert.Equal(300, store.assignCoinsPerLevel(3));
        Assert.Equal(1000, store.returnCostOfProduct(1));
        Assert.True(store.buyProduct(0));
        Assert.False(store.buyProduct(1));
        // The reward is paid here only after inMyStoreRewardedAds is set; MenuRuleTests checks a
        // video shown without it.
        Run("set MyStoreHandler MyStoreHandler inMyStoreRewardedAds true");
        Call("MyStoreHandler", "showRewardedAd");
        Assert.Equal(700, PlayerPrefs.GetInt("totalCoins_Earned"));
    }

    [Fact]
    public void Job11_StorePurchases_UnpaidCloseTheSheet()
    {
        // The sheet is opened by hand so the unpaid purchase can be seen closing it while adding
        // no coins.
        Call("inAppSheet", "SetActive", true);
        Call("MyStoreHandler", "buyInApp", 2);
        Assert.False(Active("inAppSheet"));
        Assert.Equal(0, PlayerPrefs.GetInt("totalCoins_Earned"));
    }

    [Fact]
    public void Job12_SoundManager_KeepsOneInstanceAndPlaysEachSound()
    {
        // The instance is taken on the menu; after a level, home and a reload of scene 0, the same
        // object must remain, and "show" must list one SoundManager_Script.
        var sound = SoundManager_Script._instance;
        Play(1);
        G.level_fail_dailoug();
        Call("Gameplay_Script_Handler", "home");
        SceneManager.LoadScene(0);
        Engine.Frame();
        Run("show");
        Assert.Same(sound, SoundManager_Script._instance);
        Assert.Equal(1, Count("\nSoundManager_Script\n"));
        // The sound log must hold menu music, gameplay music, a button click and the fail sound
        // from the steps above.
        foreach (var line in new[] { "Music plays MainMenuMusic", "Music plays GameplayMusic", "Clicks plays ButtonClick", "Results plays LevelFail" })
            Assert.Contains("Sound: " + line, Printed);
    }

    [Fact]
    public void Job13_LevelStart_PlacesPlayerPlaysCutsceneThenShowsObjective()
    {
        Play(1);
        Assert.True(Active("Level1"));
        // The player and the car must stand exactly at the level's spawn points.
        Assert.Equal(Find("Level1/PlayerSpawn").transform.position, G.thirdPersonPlayer2.transform.position);
        Assert.Equal(Find("Level1/VehicleSpawn").transform.position, G.playerCar.transform.position);
        Assert.True(Active("cutScenes1"));
        Assert.True(Active("loadingScreenObject"));
        // At 2.1 s the loading screen gives way to the objective while the cutscene still runs and
        // the player stays hidden; 2 s later the cutscene ends and the player, controls and map
        // show.
        Wait(2.1);
        Assert.False(Active("loadingScreenObject"));
        Assert.True(Active("objective_dailoug"));
        Assert.Equal("Objective of level 1", TextOf("objective_dailoug/Panel/Text"));
        Assert.False(Active("thirdPersonPlayer2"));
        Wait(2);
        Assert.False(Active("cutScenes1"));
        Assert.True(Active("thirdPersonPlayer2"));
        Assert.True(Active("thirdPersonControl"));
        Assert.True(Active("CityMap"));
    }

    [Fact]
    public void Job14_ObjectiveOk_ShowsButtonsThenSecondaryObjectiveSetsTheLevel()
    {
        Play(1);
        Wait(2.1);
        // Pressing Ok hides the objective, the temporary camera and gp_1, and gp_1 returns with
        // gp_3 about 2 s later.
        Call("Gameplay_Script_Handler", "Ok_dailoug_pressed");
        Assert.False(Active("objective_dailoug"));
        Assert.False(Active("Tempcamera"));
        Assert.False(Active("gp_1"));
        Wait(2);
        Assert.True(Active("gp_1") && Active("gp_3"));
        // The secondary popup needs its own 2 s before its level text is set.
        Call("Gameplay_Script_Handler", "SecObjecPopup");
        Wait(2);
        Assert.Equal("Level 1 first step", TextOf("secObjective_dailoug/Panel/Text"));
        Call("Gameplay_Script_Handler", "Ok_dailoug_pressedSec");
        Assert.False(Active("secObjective_dailoug"));
        // Its Ok releases the joystick and shows the car, the entry trigger and a timer starting
        // at 120.
        Assert.False(G.joystick.stopMovement);
        Assert.True(Active("joystick"));
        Assert.True(Active("playerCar") && Active("playerCarEnter") && Active("timerBg"));
        Assert.Equal(120, G.timerBg.GetComponent<TimeScript>().TimerVal);
    }

    [Fact]
    public void Job15_Countdown_ShowsMinutesAndFailsAtZero()
    {
        PlayToSecondaryOk(1);
        // The 120 s timer shows 01:59 after 1 s; 119.6 s more brings the total to 120.6 s, past
        // zero, which fails the level.
        Wait(1);
        Assert.Equal("01:59", TextOf("timerBg/TimerText"));
        Wait(119.6);
        Assert.True(Active("level_fail"));
    }

    [Fact]
    public void Job16_Pause_ResumeRestartAndHome()
    {
        Play(1);
        // The first pause is resumed before any wait, so the time scale stays 1; the second pause,
        // left for 0.6 s, freezes to 0.0000001, and its interstitial counts exactly once.
        Run("key Escape");
        Call("Gameplay_Script_Handler", "resume_game_play");
        Wait(0.6);
        Assert.Equal(1f, Time.timeScale);
        Run("key Escape");
        Assert.True(Active("pause_dailoug"));
        Wait(0.6);
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(1, Count("Ad: interstitial 3"));
        Call("Gameplay_Script_Handler", "resume_game_play");
        Assert.False(Active("pause_dailoug"));
        Assert.Equal(1f, Time.timeScale);
        var before = G;
        // Restart is seen through the reference changing from before, while the build index stays
        // 2.
        Call("Gameplay_Script_Handler", "restart_game_play");
        Assert.NotSame(before, G);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Call("Gameplay_Script_Handler", "home");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Job17_LevelComplete_OnceUnlocksNextFreezesAndNextOpensLevelSelection()
    {
        Play(1);
        // Calling complete twice must unlock level 2 and vibrate only once, so the second call has
        // no effect.
        Call("Gameplay_Script_Handler", "level_complete_dailoug");
        Call("Gameplay_Script_Handler", "level_complete_dailoug");
        Assert.True(Active("level_complete"));
        Assert.False(Active("Level1"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(1, Count("Vibrate"));
        Assert.Contains("Sound: Results plays LevelComplete", Printed);
        // The freeze and the interstitial come 1 s after the dialog; next then opens level
        // selection with level 2 open and Coming_From_GP reading empty.
        Wait(1);
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(1, Count("Ad: interstitial 2"));
        Call("Gameplay_Script_Handler", "next_button_pressed");
        Assert.True(Active("level_selection"));
        Assert.False(Active("LevelButton2/Lock"));
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
    }

    [Fact]
    public void Job18_LevelFail_ShowsDialogStopsLevelAndFreezes()
    {
        Play(1);
        // Failing hides the level, vibrates, plays the fail sound and leaves unlockLevel at 1.
        Call("Gameplay_Script_Handler", "level_fail_dailoug");
        Assert.True(Active("level_fail"));
        Assert.False(Active("Level1"));
        Assert.Contains("Vibrate", Printed);
        Assert.Contains("Sound: Results plays LevelFail", Printed);
        Wait(1);
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(1, Count("Ad: interstitial 2"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void Job19_VehicleEntry_FadesThenHandsTheCarToThePlayer()
    {
        PlayToSecondaryOk(1);
        // Entering the car trigger starts a fade; 2 s later the car is drivable, the vehicle
        // camera follows it at distance 6 and height 3, and the on-foot player, trigger and
        // controls are hidden.
        Run("enter playerCarEnter thirdPersonPlayer2");
        Assert.True(Active("fadeToBlack"));
        Wait(2);
        Assert.True(G.playerCar.GetComponent<RCC_CarControllerV3>().canControl);
        var camera = G.vehicleCam.GetComponent<RCC_Camera>();
        Assert.Same(G.playerCar, camera.playerCar);
        Assert.Equal((6f, 3f), (camera.distance, camera.height));
        Assert.True(Active("vehicleCam") && Active("vehicleControls"));
        Assert.False(Active("thirdPersonPlayer2") || Active("playerCarEnter") || Active("thirdPersonControl"));
    }

    [Fact]
    public void Job20_ParkingSpots_AdvanceTheTaskThenTheFinalSpotCompletes()
    {
        PlayToSecondaryOk(1);
        // imageFiller runs while the car stays in the spot; 3.4 s later spot 1 is gone, spot 2
        // shows, one task counts and the secondary text changes.
        Run("enter Level1/Spot playerCar");
        Assert.True(Active("imageFiller"));
        Wait(3.4);
        Assert.False(Active("Level1/Spot"));
        Assert.True(Active("Level1/Spot2"));
        Assert.Equal(1, G.levelTasks);
        Assert.Equal("Secondary objective 9", TextOf("secObjective_dailoug/Panel/Text"));
        Run("enter Level1/Spot2 playerCar");
        Wait(3.4);
        int tasks = G.levelTasks;
        // Leaving and re-entering the finished final spot must not count again, and the level
        // completes only after 2 s more.
        Run("exit Level1/Spot2 playerCar", "enter Level1/Spot2 playerCar");
        Assert.Equal(tasks, G.levelTasks);
        Assert.False(Active("level_complete"));
        Wait(2);
        Assert.True(Active("level_complete"));
    }

    [Fact]
    public void Job21_LevelTasks_LevelThreeStepsToItsCarThenCompletes()
    {
        Play(3);
        // Level 3 drives taskHandler directly: the first call fades and shows secondary objective
        // 2 with the car, and the second completes the level and hides gp_1.
        Call("Gameplay_Script_Handler", "taskHandler", 3);
        Assert.True(Active("fadeToBlack"));
        Assert.Equal("Secondary objective 2", TextOf("secObjective_dailoug/Panel/Text"));
        Assert.True(Active("playerCar") && Active("playerCarEnter"));
        Call("Gameplay_Script_Handler", "taskHandler", 3);
        Assert.True(Active("level_complete"));
        Assert.False(Active("gp_1"));
    }

    [Fact]
    public void Job22_ProtocolZone_LeavingCountsDownFifteenSecondsToFail()
    {
        TakeTheFireTruck();
        Assert.True(Active("Protocol"));
        // Leaving the zone starts a red 15 s countdown that shows 14 after 1 s; 14.6 s more makes
        // 15.6 s in all and fails the level.
        Run("exit Protocol playerFireTruck");
        Wait(1);
        Assert.Equal("Follow the Protocol within 14 seconds!", TextOf("Protocol/TimerText"));
        Assert.Equal(Color.red, Find("Protocol/TimerText").GetComponent<Text>().color);
        Wait(14.6);
        Assert.True(Active("level_fail"));
        Wait(1);
        Run("key Escape");
        Call("Gameplay_Script_Handler", "resume_game_play");
        // After the fail and a pause and resume, the text must not change over 2 s, so the
        // countdown stops once the level has failed.
        var shown = TextOf("Protocol/TimerText");
        Wait(2);
        Assert.Equal(shown, TextOf("Protocol/TimerText"));
    }

    [Fact]
    public void Job23_Prison_PlayerAdvancesTheTaskThiefFailsTheLevel()
    {
        Play(4);
        // The same trigger gives two results: the player shows the thief and moves to secondary
        // objective 8, while the thief entering fails the level.
        Wait(4.1);
        Run("enter Prison_Caught_Detection thirdPersonPlayer2");
        Assert.True(Active("mThief"));
        Assert.Equal("Secondary objective 8", TextOf("secObjective_dailoug/Panel/Text"));
        Run("enter Prison_Caught_Detection mThief");
        Assert.True(Active("level_fail"));
    }

    [Fact]
    public void Job24_Quiz_SixthRightAnswerCompletesTheLevel()
    {
        PlayToSecondaryOk(2);
        Assert.True(Active("QuizScreenHandler"));
        // Five right answers keep the question panel open at 5/6; the sixth closes the quiz canvas
        // and the level completes 3 s later.
        for (int i = 0; i < 5; i++)
            Answer(true);
        Assert.Equal("RIGHT ANSWERS 5/6", TextOf("RightAnwerByUserText"));
        Assert.True(Active("QuestionPanel"));
        Answer(true);
        Assert.False(Active("mQuizCanvas"));
        Wait(3);
        Assert.True(Active("level_complete"));
    }

    [Fact]
    public void Job25_Homework_ThreeRightPicturesShowOkWhichCompletes()
    {
        Play(5);
        // Index 4 is a wrong pick that marks WrongButtons1, and indices 0 to 2 are the three right
        // picks; after them WrongButtons2 is disabled and Ok shows, and Ok fades and completes
        // within 4 s.
        Call("HomeWorkHandler", "CompareAnswer", 4);
        Assert.Equal("DogWrong", Find("WrongButtons1").GetComponent<Image>().overrideSprite.name);
        for (int i = 0; i < 3; i++)
            Call("HomeWorkHandler", "CompareAnswer", i);
        Assert.Equal("CatRight", Find("RightButtons0").GetComponent<Image>().overrideSprite.name);
        Assert.False(Find("WrongButtons2").GetComponent<Button>().interactable);
        Assert.True(Find("Ok_Button").activeSelf);
        Call("HomeWorkHandler", "Complete_Pressed");
        Assert.True(Active("fadeToBlack"));
        Wait(4);
        Assert.True(Active("level_complete"));
    }

    [Fact]
    public void Job26_MomTasks_DialogFootprintsFadeAndSounds()
    {
        Play(4);
        Wait(4.1);
        // MomTask shows its dialog and hides its footprints, and the pass-by sound starts; after
        // 2.2 s the item goes, the fade shows and the next footprints and footsteps start, the
        // fade clears 1 s later, and leaving the sound trigger stops its audio.
        Run("enter MomTask thirdPersonPlayer2", "enter MomTask1 thirdPersonPlayer2", "enter Passthroughsiound thirdPersonPlayer2");
        Assert.True(Active("MomTask/Dialoguebox"));
        Assert.False(Active("MomTask/Footpair"));
        Assert.Contains("Sound: Passthroughsiound plays PassBy", Printed);
        Wait(2.2);
        Assert.False(Active("MomTask/ItemTopick"));
        Assert.True(Active("MomTask/fadein"));
        Assert.True(Active("MomTask1/Footpair"));
        Assert.Contains("Sound: MomTask1 plays Footsteps", Printed);
        Wait(1);
        Assert.False(Active("MomTask/fadein"));
        Run("exit Passthroughsiound thirdPersonPlayer2");
        Assert.False(Find("Passthroughsiound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Job27_GameplayActions_SirenBreakfastClothesAndControls()
    {
        // Each check follows the action that sets it: the siren swaps its buttons, breakfast swaps
        // the stove items and crouch, clothes change texture and objects, car controls stop the
        // joystick until showAllControls, and the complete trigger turns on.
        Play(9);
        Call("Gameplay_Script_Handler", "PlaySirenSound", 1);
        Assert.Contains("Sound: Gameplay_Script_Handler plays Siren", Printed);
        Assert.True(Active("mSirenOff") && !Active("mSirenOn"));
        Call("Gameplay_Script_Handler", "BreakfastHandler");
        Assert.True(Active("mBreakfast") && !Active("mBreakFastOnStove") && !Active("mCrouchBtn"));
        Call("Gameplay_Script_Handler", "fireFighterClothesHandler");
        Assert.Equal("FirefighterPants", G.pantsMaterial.mainTexture.name);
        Assert.True(Active("fireFighterClothes") && !Active("civilClothes"));
        Call("Gameplay_Script_Handler", "loadCarControls");
        Assert.True(G.joystick.stopMovement && Active("vehicleControls"));
        Call("Gameplay_Script_Handler", "showAllControls");
        Assert.False(G.joystick.stopMovement);
        Assert.True(Active("gp_3"));
        Call("Gameplay_Script_Handler", "enableLevelCompleteTrigger");
        Assert.True(Active("Level9/CompleteTrigger"));
    }
}
