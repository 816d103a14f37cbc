using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the gameplay jobs rest on.
public class GameplayRuleTests : GameTest
{
    /// <summary>
    /// Whichever end dialog is called first wins, and the second call leaves the other dialog
    /// hidden. Both orders run, so the exclusion must hold in each direction.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CompleteAndFail_ExcludeEachOther(bool completeFirst)
    {
        Play(1);
        Call("Gameplay_Script_Handler", completeFirst ? "level_complete_dailoug" : "level_fail_dailoug");
        Call("Gameplay_Script_Handler", completeFirst ? "level_fail_dailoug" : "level_complete_dailoug");
        Assert.Equal(completeFirst, Active("level_complete"));
        Assert.Equal(!completeFirst, Active("level_fail"));
        // Count removes every "Vibrate" from the output and divides the lost length by its 7
        // letters, so exactly one printed vibration gives 1. This also shows the losing second
        // call did not vibrate.
        Assert.Equal(1, Count("Vibrate"));
    }

    /// <summary>
    /// Setting either flag with the set command is enough to show its dialog with no other call.
    /// The single Vibrate line shows the level is ended only once, not again on every later frame
    /// that still sees the flag.
    /// </summary>
    [Theory]
    [InlineData("level_complete_test", "level_complete")]
    [InlineData("level_fail_test", "level_fail")]
    public void TestFlags_EndTheLevelFromUpdateOnce(string flag, string dialog)
    {
        Play(1);
        Run("set Gameplay_Script_Handler Gameplay_Script_Handler " + flag + " true");
        Assert.True(Active(dialog));
        Assert.Equal(1, Count("Vibrate"));
    }

    [Fact]
    public void Complete_UnlocksNothingWhenAnOlderLevelIsReplayed()
    {
        // Play raises unlockLevel only to max(1, 3) = 3, so a lower value afterwards could only
        // come from completing level 1.
        PlayerPrefs.SetInt("unlockLevel", 3);
        Play(1);
        Call("Gameplay_Script_Handler", "level_complete_dailoug");
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    /// <summary>
    /// Completing level 3 puts the rate dialog over the complete dialog. Not-now closes only the
    /// rate dialog. After a restart, a second completion must not ask again.
    /// </summary>
    [Fact]
    public void Complete_OfLevelThreeAsksForARatingOnce()
    {
        Play(3);
        Call("Gameplay_Script_Handler", "level_complete_dailoug");
        Assert.True(Active("rate_us_dialoug"));
        Call("Gameplay_Script_Handler", "not_now_rate");
        Assert.False(Active("rate_us_dialoug"));
        Assert.True(Active("level_complete"));
        Call("Gameplay_Script_Handler", "restart_game_play");
        Call("Gameplay_Script_Handler", "level_complete_dailoug");
        Assert.False(Active("rate_us_dialoug"));
    }

    /// <summary>
    /// An argument of 0.5 leaves the fade hidden while 1 shows it. The animator bool turns true
    /// only after the first 2 s wait, and the fade hides again within 2 s more.
    /// </summary>
    [Fact]
    public void Fade_ShowsThenPlaysItsAnimationThenHides()
    {
        Play(9);
        Call("Gameplay_Script_Handler", "initFadeToBlack", 0.5);
        Assert.False(Active("fadeToBlack"));
        Call("Gameplay_Script_Handler", "initFadeToBlack", 1);
        Assert.True(Active("fadeToBlack"));
        Assert.False(G.fadeToBlack.GetComponent<Animator>().GetBool("fadeToBlack"));
        Wait(2);
        Assert.True(G.fadeToBlack.GetComponent<Animator>().GetBool("fadeToBlack"));
        Assert.True(Active("fadeToBlack"));
        Wait(2);
        Assert.False(Active("fadeToBlack"));
    }

    /// <summary>
    /// One second after the secondary OK, the text reads 00:29, below thirty, so it is red and its
    /// animator is on. With Stop set, 30 more seconds leave the text at 00:29 and bring no fail
    /// dialog.
    /// </summary>
    [Fact]
    public void Countdown_UnderThirtySecondsTurnsRedAndStopFreezesIt()
    {
        PlayToSecondaryOk(4);
        Wait(1);
        var text = Find("timerBg/TimerText");
        Assert.Equal("00:29", text.GetComponent<Text>().text);
        Assert.Equal(Color.red, text.GetComponent<Text>().color);
        Assert.True(text.GetComponent<Animator>().enabled);
        Run("set timerBg TimeScript Stop true");
        Wait(30);
        Assert.Equal("00:29", text.GetComponent<Text>().text);
        Assert.False(Active("level_fail"));
    }

    /// <summary>
    /// The car enters the spot twice before any exit, yet after 1 s the fill must still lie in
    /// 0.2..0.4. Leaving resets the bar to 0 and hides it. Four seconds later the spot is still up
    /// and levelTasks is 0, so the partial fill completed nothing.
    /// </summary>
    [Fact]
    public void ParkingSpot_SecondColliderKeepsOneFillAndLeavingResetsTheBar()
    {
        PlayToSecondaryOk(1);
        Run("enter Level1/Spot playerCar", "enter Level1/Spot playerCar");
        Wait(1);
        Assert.InRange(G.imageFiller.fillAmount, 0.2f, 0.4f);
        Run("exit Level1/Spot playerCar");
        Assert.Equal(0f, G.imageFiller.fillAmount);
        Assert.False(Active("imageFiller"));
        Wait(4);
        Assert.True(Active("Level1/Spot"));
        Assert.Equal(0, G.levelTasks);
    }

    /// <summary>
    /// With no secondary OK and no wait after entry, the walker entering Spot moves levelTasks to 1
    /// at once, swapping Spot for Spot2. The bank call then shows objective 0 and turns on the
    /// walker, its camera and its controls together.
    /// </summary>
    [Fact]
    public void ParkingSpot_WalkerAdvancesAtOnceAndBankCallBringsTheWalker()
    {
        Play(1);
        Wait(4.1);
        Run("enter Level1/Spot thirdPersonPlayer2");
        Assert.Equal(1, G.levelTasks);
        Assert.False(Active("Level1/Spot"));
        Assert.True(Active("Level1/Spot2"));
        Call("Level1/Spot2", "GetInBank");
        Assert.Equal("Secondary objective 0", TextOf("secObjective_dailoug/Panel/Text"));
        Assert.True(Active("thirdPersonPlayer") && Active("thirdPersonPlayerCam") && Active("thirdPersonControl"));
    }

    /// <summary>
    /// The city map is off at level start and on after 4.1 s. Two task steps make Spot2 the arrow's
    /// target. The rotation must match LookRotation of target minus arrow position exactly.
    /// </summary>
    [Fact]
    public void LevelSeven_StartsWithoutTheMapAndPointsTheArrowAtItsNextTarget()
    {
        Play(7);
        Assert.False(Active("CityMap"));
        Wait(4.1);
        Assert.True(Active("CityMap"));
        Call("Gameplay_Script_Handler", "taskHandler", 7);
        Call("Gameplay_Script_Handler", "taskHandler", 7);
        var arrow = G.ArrowScript.transform;
        Assert.Same(Find("Level7/Spot2").transform, G.ArrowScript.target);
        Assert.Equal(Quaternion.LookRotation(G.ArrowScript.target.position - arrow.position), arrow.rotation);
    }

    /// <summary>
    /// Each row gives a level and the taskHandler calls that finish it, such as 3 for level 5 and 1
    /// for level 9. The complete dialog is still hidden 3 s after the last step and is up after 12
    /// s in all.
    /// </summary>
    [Theory]
    [InlineData(1, 2)]
    [InlineData(4, 2)]
    [InlineData(5, 3)]
    [InlineData(7, 3)]
    [InlineData(8, 2)]
    [InlineData(9, 1)]
    [InlineData(11, 2)]
    [InlineData(12, 1)]
    public void LevelTasks_LastStepEndsInTheCompleteDialog(int level, int steps)
    {
        Play(level);
        for (int i = 0; i < steps; i++)
            Call("Gameplay_Script_Handler", "taskHandler", level);
        Wait(3);
        Assert.False(Active("level_complete"));
        Wait(9);
        Assert.True(Active("level_complete"));
    }

    /// <summary>
    /// After the bank call, the walker enters the detection, leaves 1.5 s later and enters again at
    /// once. After 6 s the complete dialog must be up with no fade left over it.
    /// </summary>
    [Fact]
    public void Prison_SecondEntryInLevelNineLeavesNoFadeOverTheCompleteDialog()
    {
        Play(9);
        Call("Level9/Spot", "GetInBank");
        Run("enter Prison_Caught_Detection thirdPersonPlayer");
        Wait(1.5);
        Run("exit Prison_Caught_Detection thirdPersonPlayer", "enter Prison_Caught_Detection thirdPersonPlayer");
        Wait(6);
        Assert.True(Active("level_complete"));
        Assert.False(Active("fadeToBlack"));
    }

    /// <summary>
    /// Three levels run in one test, going home between them. Level 2's first step shows objective
    /// 10 within 1 s, and level 6's second step opens the apple screen. Level 10's third step swaps
    /// the pants texture at once; 10.1 s later the walker and map are back without completing the
    /// level.
    /// </summary>
    [Fact]
    public void LevelTasks_TwoOpensTheQuizObjectiveSixTheApplesTenHandsBackInCivilClothes()
    {
        Play(2);
        Call("Gameplay_Script_Handler", "taskHandler", 2);
        Wait(1);
        Assert.Equal("Secondary objective 10", TextOf("secObjective_dailoug/Panel/Text"));
        Call("Gameplay_Script_Handler", "home");
        Play(6);
        Call("Gameplay_Script_Handler", "taskHandler", 6);
        Call("Gameplay_Script_Handler", "taskHandler", 6);
        Assert.True(Active("AppleCollectorScreen"));
        Call("Gameplay_Script_Handler", "home");
        Play(10);
        for (int i = 0; i < 3; i++)
            Call("Gameplay_Script_Handler", "taskHandler", 10);
        Assert.Equal("CivilPants", G.pantsMaterial.mainTexture.name);
        Wait(10.1);
        Assert.True(Active("thirdPersonPlayer") && Active("CityMap"));
        Assert.False(Active("level_complete"));
    }

    [Fact]
    public void VehicleEntry_OnFootFlagHandsBackTheWalkerControls()
    {
        PlayToSecondaryOk(1);
        // The two flags are set before the first entry, so both entries by the walker see them.
        Run("set playerCarEnter PlayerEntering_Car enableCarControls false",
            "set playerCarEnter PlayerEntering_Car enableThirdPersonControl true",
            "enter playerCarEnter thirdPersonPlayer2");
        Run("enter playerCarEnter thirdPersonPlayer2");
        // The second entry must print "(not delivered)".
        Assert.Contains("(not delivered)", Printed);
        Call("Gameplay_Script_Handler", "loadCarControls");
        Wait(2);
        Assert.True(Active("thirdPersonControl"));
        // After loadCarControls and 2 s, the walker controls are on, the joystick is not stopped
        // and the car is not controllable.
        Assert.False(G.joystick.stopMovement || G.playerCar.GetComponent<RCC_CarControllerV3>().canControl);
    }

    [Fact]
    public void ProtocolZone_ComingBackHidesTheCountdownAndLeavingAgainRestartsIt()
    {
        TakeTheFireTruck();
        var camera = G.vehicleCam.GetComponent<RCC_Camera>();
        // The tuple compares the followed vehicle, the distance 7 and the height 4 in one
        // assertion.
        Assert.Equal((G.playerFireTruck, 7f, 4f), (camera.playerCar, camera.distance, camera.height));
        Run("exit Protocol playerFireTruck");
        Wait(3);
        // Coming back after 3 s outside must disable and empty the countdown text. The 16 s wait
        // then shows no fail follows.
        Run("enter Protocol playerFireTruck");
        Assert.False(Find("Protocol/TimerText").GetComponent<Text>().enabled);
        Assert.Equal("", TextOf("Protocol/TimerText"));
        Wait(16);
        Assert.False(Active("level_fail"));
        // Leaving, entering and leaving again must start a fresh countdown that reads 14 seconds
        // after 1 s.
        Run("exit Protocol playerFireTruck", "enter Protocol playerFireTruck", "exit Protocol playerFireTruck");
        Wait(1);
        Assert.Equal("Follow the Protocol within 14 seconds!", TextOf("Protocol/TimerText"));
    }

    /// <summary>
    /// Answer works out the sum and clicks the option with or without it. Wrong, right, wrong:
    /// after the first two answers each counter shows 1/6, and the second wrong answer fails the
    /// level and hides the quiz.
    /// </summary>
    [Fact]
    public void Quiz_SecondWrongAnswerFails()
    {
        PlayToSecondaryOk(2);
        Answer(false);
        Assert.Equal("WRONG ANSWERS 1/6", TextOf("WrongAnswerByUserText"));
        Answer(true);
        Assert.Equal("RIGHT ANSWERS 1/6", TextOf("RightAnwerByUserText"));
        Answer(false);
        Assert.True(Active("level_fail"));
        Assert.False(Active("mQuizCanvas"));
    }

    /// <summary>
    /// Three answers of 0 and one of 5 must leave Ok_Button off and WrongButtons1 clickable.
    /// Pressing complete anyway brings neither fade nor complete dialog within 5 s.
    /// </summary>
    [Fact]
    public void Homework_OkDoesNothingBeforeThreeRightPictures()
    {
        Play(5);
        Call("HomeWorkHandler", "CompareAnswer", 0);
        Call("HomeWorkHandler", "CompareAnswer", 0);
        Call("HomeWorkHandler", "CompareAnswer", 0);
        Call("HomeWorkHandler", "CompareAnswer", 5);
        Assert.False(Find("Ok_Button").activeSelf);
        Assert.True(Find("WrongButtons1").GetComponent<Button>().interactable);
        Call("HomeWorkHandler", "Complete_Pressed");
        Wait(5);
        Assert.False(Active("fadeToBlack") || Active("level_complete"));
    }

    [Fact]
    public void Hose_TurnsToTheFireOfTheLevelWhileSpraying()
    {
        Play(3);
        var hose = G.hoseInHand_Person.transform;
        // The fire is moved before spraying is set, so the hose must aim at the fire's current
        // position, (3, 4, 5), not where it stood at level start.
        Find("fireInLevels3").transform.position = new Vector3(3, 4, 5);
        Run("set Gameplay_Script_Handler Gameplay_Script_Handler sprayingWater true");
        Assert.Equal(Quaternion.LookRotation(new Vector3(3, 4, 5) - hose.position), hose.rotation);
    }

    /// <summary>
    /// After 3 s, Piece0 is still kinematic while Piece4 is not, and the complete dialog is still
    /// hidden. It appears within 4 s more.
    /// </summary>
    [Fact]
    public void Tree_BreaksAfterThreeSecondsThenCompletes()
    {
        Play(2);
        Call("Gameplay_Script_Handler", "BreakTree");
        Wait(3);
        Assert.True(Find("TreeToBreak/Piece0").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Find("TreeToBreak/Piece4").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Active("level_complete"));
        Wait(4);
        Assert.True(Active("level_complete"));
    }

    /// <summary>
    /// Siren on then off leaves the audio silent with mSirenOn showing. Two breakfast calls hide
    /// mBreakfast and show objective 1. Hiding after showing the controls stops the joystick and
    /// hides gp_3. The rate button prints the URL it opens.
    /// </summary>
    [Fact]
    public void GameplayActions_UndoSirenBreakfastClothesAndControls()
    {
        Play(9);
        Call("Gameplay_Script_Handler", "PlaySirenSound", 1);
        Call("Gameplay_Script_Handler", "PlaySirenSound", 0);
        Assert.False(G.GetComponent<AudioSource>().isPlaying);
        Assert.True(Active("mSirenOn") && !Active("mSirenOff"));
        Call("Gameplay_Script_Handler", "BreakfastHandler");
        Call("Gameplay_Script_Handler", "BreakfastHandler");
        Assert.False(Active("mBreakfast"));
        Assert.Equal("Secondary objective 1", TextOf("secObjective_dailoug/Panel/Text"));
        Call("Gameplay_Script_Handler", "civilClothesHandler");
        Assert.Equal("CivilPants", G.pantsMaterial.mainTexture.name);
        Call("Gameplay_Script_Handler", "showAllControls");
        Call("Gameplay_Script_Handler", "hideAllControls");
        Assert.True(G.joystick.stopMovement);
        Assert.False(Active("gp_3"));
        Call("Gameplay_Script_Handler", "rateUSButton");
        Assert.Contains("Open URL: https://example.com/rate-us", Printed);
    }

    /// <summary>
    /// Pausing keeps gp_1 on while the walker is active. Once the walker is switched off, pausing
    /// hides it.
    /// </summary>
    [Fact]
    public void Pause_KeepsTheButtonsWhileTheWalkerIsOn()
    {
        Play(1);
        Wait(4.1);
        Call("Gameplay_Script_Handler", "show_all_game_play_buttons");
        Call("Level1/Spot", "GetInBank");
        Call("Gameplay_Script_Handler", "pause_game_play");
        Assert.True(Active("gp_1"));
        Call("Gameplay_Script_Handler", "resume_game_play");
        G.thirdPersonPlayer.SetActive(false);
        Call("Gameplay_Script_Handler", "pause_game_play");
        Assert.False(Active("gp_1"));
    }

    [Fact]
    public void SecondaryObjectives_PopUpInTheLevelsOrder()
    {
        // Two popup calls in a row must end, 2 s later, on level 1's second step text, so each
        // call moves on to the next objective.
        Play(1);
        Call("Gameplay_Script_Handler", "SecObjecPopup");
        Call("Gameplay_Script_Handler", "SecObjecPopup");
        Wait(2);
        Assert.Equal("Level 1 second step", TextOf("secObjective_dailoug/Panel/Text"));
    }
}
