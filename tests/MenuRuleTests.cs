/*
 * Checks the edge rules under the menu and store jobs: locked levels, Escape with the one-shot ad
 * flag, the last level, paid purchases and store rewards. Each test first arranges PlayerPrefs or
 * the paid answer, then calls handlers and reads the scene index, PlayerPrefs, active objects and
 * the printed log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The rules the menu and store jobs rest on.
public class MenuRuleTests : GameTest
{
    [Fact]
    public void LockedLevel_DoesNothing()
    {
        Call("Menus_Script_Handler", "playButton");
        // Level 2 is still locked, so PlayLevel keeps build index 1 and leaves Selected_level at
        // 0.
        Call("Menus_Script_Handler", "PlayLevel", 2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("Selected_level"));
    }

    [Fact]
    public void Escape_LeavesLevelSelectionWithTheArmedAdThenAsksForTheExitAd()
    {
        Call("Menus_Script_Handler", "playButton");
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        // The first Escape leaves level selection and shows the armed ad once, and the second asks
        // for the exit ad; back later adds no second interstitial because the flag is already
        // spent.
        Run("key Escape");
        Assert.True(Active("main_menu_screen"));
        Assert.False(Active("level_selection"));
        Assert.Equal(1, Count("Ad: interstitial 1"));
        Run("key Escape");
        Assert.Contains("Ad: exit ad", Printed);
        Call("Menus_Script_Handler", "playButton");
        Call("Menus_Script_Handler", "backButton");
        Assert.Equal(1, Count("Ad: interstitial 1"));
    }

    [Fact]
    public void RewardedAd_OnTheLastLockedLevelHidesBothUnlockButtons()
    {
        // With one level left locked, the rewarded ad opens it and neither unlock button stays
        // shown.
        PlayerPrefs.SetInt("unlockLevel", Scenes.LevelCount - 1);
        Call("Menus_Script_Handler", "playButton");
        Call("Menus_Script_Handler", "showRewardedAd");
        Assert.False(Active("unlockAllButton") || Active("rewardedAdsButton"));
        Assert.False(Active("LevelButton12/Lock"));
    }

    [Fact]
    public void CompletingTheLastLevel_StillStartsTheMenuFully()
    {
        PlayerPrefs.SetFloat("savedVolume", 0.5f);
        Play(Scenes.LevelCount);
        Call("Gameplay_Script_Handler", "level_complete_dailoug");
        Call("Gameplay_Script_Handler", "next_button_pressed");
        // Completing level LevelCount sets unlockLevel to LevelCount + 1, yet the menu must still
        // open level selection, read Coming_From_GP as empty, link the slider and apply 0.5.
        Assert.Equal(Scenes.LevelCount + 1, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Active("level_selection"));
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
        Assert.Same(Find("volumeSilder_ref").GetComponent<Slider>(), SoundManager_Script._instance.volumeSilder);
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void PaidMenuPurchases_UnlockEveryLevelAndRemoveAds()
    {
        // With purchases answered as paid, unlock all sets unlockLevel to LevelCount, and remove
        // ads hides its button.
        PELDERIXInAppPurchases.AnswerPaidInTests(true);
        Call("Menus_Script_Handler", "unlockAllButtonPressed");
        Assert.Equal(Scenes.LevelCount, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(Active("LevelButton12/Lock"));
        Assert.False(Active("unlockAllButton"));
        Call("Menus_Script_Handler", "RemoveAdsButtonPressed");
        Assert.False(Find("RemoveAdsButton").activeSelf);
        // mark is the log length before the flag and the reload, so only later output is searched
        // for "Ad:".
        int mark = Printed.Length;
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        Call("Menus_Script_Handler", "backButton");
        SceneManager.LoadScene(1);
        Engine.Frame();
        Assert.False(Find("RemoveAdsButton").activeSelf);
        Assert.DoesNotContain("Ad:", Printed.Substring(mark));
    }

    [Fact]
    public void PaidStorePurchases_GiveEachSlotItsReward()
    {
        PELDERIXInAppPurchases.AnswerPaidInTests(true);
        Call("MyStoreHandler", "buyInApp", 1);
        Assert.False(Find("LevelButton12/Lock").activeSelf);
        // Slots 2 to 5 together add 500 + 1000 + 2500 = 4000 coins and set Car4 but not Car5; slot
        // 6 reopens the relocked last level and removes ads.
        for (int slot = 2; slot <= 5; slot++)
            Call("MyStoreHandler", "buyInApp", slot);
        Assert.Equal(500 + 1000 + 2500, PlayerPrefs.GetInt("totalCoins_Earned"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car4"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car5"));
        PlayerPrefs.SetInt("unlockLevel", 1);
        Find("LevelButton12/Lock").SetActive(true);
        Call("MyStoreHandler", "buyInApp", 6);
        Assert.False(Find("LevelButton12/Lock").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(Find("RemoveAdsButton").activeSelf || Find("unlockAllButton").activeSelf);
    }

    [Fact]
    public void Store_PaysNoVideoRewardItDidNotAskForAndHidesRemoveAdsOnceBought()
    {
        // A menu rewarded ad the store did not ask for adds no coins, and a stored RemoveAds of 1
        // hides the button at the next menu start.
        Call("Menus_Script_Handler", "showRewardedAd");
        Assert.Equal(0, MyStoreHandler.myStoreInstance.getTotalCoins());
        PlayerPrefs.SetInt("RemoveAds", 1);
        Play(1);
        Call("Gameplay_Script_Handler", "home");
        Assert.False(Find("RemoveAdsButton").activeSelf);
    }
}
