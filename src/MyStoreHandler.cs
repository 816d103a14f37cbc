/*
 * Runs the in-game store as one persistent instance: it keeps the coin balance in PlayerPrefs,
 * answers price and affordability questions by product index, pays out rewarded-video coins, and
 * starts real-money purchases through PELDERIXInAppPurchases. Purchases go from buyInApp or
 * handlerIAPItem into PurchaseItem with this object as the receiver. Results arrive at
 * PurchaseSuccessful or PurchaseFailed, which match the returned ID against pelderixInApp.SKUS by
 * position. Coin grants here go read-add-write through getTotalCoins and setTotalCoins, so
 * PlayerPrefs, not the totalCoins field, holds the balance.
 */
using System;
using UnityEngine;

public class MyStoreHandler : MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Copy of the last value passed to setTotalCoins; getTotalCoins ignores it and reads
    /// PlayerPrefs instead.
    /// </summary>
    int totalCoins;

    [Header("######### Rewards per Level #########")]
    public int[] totalRewardsPerLevel;

    [Header("######### Cost of Product #########")]
    public int[] costOfProduct;

    [Header("######### Video Ads Rewards and Coins Packs #########")]
    [SerializeField] bool inMyStoreRewardedAds;
    /// <summary>
    /// videoReward is paid per completed rewarded video; the three packs are added for SKUS entries
    /// 2, 3 and 4.
    /// </summary>
    public int videoReward, firstPack, secondPack, thirdPack;

    [Header("######### Store Related Buttons #########")]
    public GameObject RemoveAdsButton;
    public GameObject unlockAllButton;
    public GameObject inAppSheet;

    [Header("######### PELDERIX-INAPPS Script Reference #########")]
    public PELDERIXInAppPurchases pelderixInApp;
    
    /// <summary>
    /// Set by the first Awake; any later copy destroys its own GameObject.
    /// </summary>
    public static MyStoreHandler myStoreInstance;

    void Awake()
    {
        if (myStoreInstance == null)
        {
            myStoreInstance = this;

        }
        else if (myStoreInstance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    private void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps a disabled store from receiving ad
        // events and prevents a second subscription when it is enabled again.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
    }

    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
    }

    void Start()
    {  
        // GetInt returns 0 for a missing key, so the button shows until RemoveAds has been stored
        // as 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
        else
        {
            RemoveAdsButton.SetActive(true);
        }
    }

    public int getTotalCoins()
    {
        // Reads PlayerPrefs on each call; with nothing saved the balance is 0.
        return PlayerPrefs.GetInt("totalCoins_Earned");
    }

    public void setTotalCoins(int coins)
    {
        totalCoins = coins;
        // Writes straight to PlayerPrefs, so every read through getTotalCoins sees the new balance
        // at once.
        PlayerPrefs.SetInt("totalCoins_Earned",totalCoins);
    }

    public int assignCoinsPerLevel(int levelNumber)
    {
        return totalRewardsPerLevel[levelNumber];
    }

    bool returnCheckTotalCoinsForProduct(int productNumber)
    {
        // Affordable when the balance is at least the price: with 120 coins, a price of 120 passes
        // and 121 fails.
        if(getTotalCoins() >= costOfProduct[productNumber])
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Gives the same answer as returnCheckTotalCoinsForProduct and changes no coins; taking the
    /// price off is left to the caller through setTotalCoins.
    /// </summary>
    public bool buyProduct(int productNumber)
    {
        if(returnCheckTotalCoinsForProduct(productNumber))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int returnCostOfProduct(int productNumber)
    {
        return costOfProduct[productNumber];
    }

    public void showRewardedAd()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();
    }

    void rewardedAdCompleted()
    {
        if (inMyStoreRewardedAds)
        {
            ConsoliPELDERIXUtills.logScreen("Rewarded video ad completed now giving reward of: " + videoReward + " Coins");
            // Adds to the stored balance: with 200 saved and videoReward 50, PlayerPrefs ends at
            // 250.
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + videoReward);

        }
    }


    public void buyInApp(int skuIndex)
    {
        // Turns a position in pelderixInApp.SKUS into that product's ID; the same positions are
        // what PurchaseSuccessful and PurchaseFailed test against.
        handlerIAPItem(pelderixInApp.SKUS[skuIndex].ID);
    }

    public void handlerIAPItem(string id)
    {
        // Passes this store as the IGSSInAppPurchases receiver for the purchase outcome.
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }


    /// <summary>
    /// Each check is a separate if, so the SKU order in pelderixInApp.SKUS must stay: 0 remove ads,
    /// 1 levels, 2–4 coin packs, 5 cars, 6 everything.
    /// </summary>
    public void PurchaseSuccessful(string Id)
    {
        if (Id.Equals(pelderixInApp.SKUS[0].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Remove Ads");
            ConsoliPELDERIXUtills.removeAds();
            RemoveAdsButton.SetActive(false);
        }


        if (Id.Equals(pelderixInApp.SKUS[1].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Unlock All Levels");
            // Sets the unlocked-level value to the number of children under levelParent, then
            // levelCheck refreshes the menu from it.
            PlayerPrefs.SetInt("unlockLevel", Menus_Script_Handler.msh.levelParent.transform.childCount);
            Menus_Script_Handler.msh.levelCheck();
        }

        if (Id.Equals(pelderixInApp.SKUS[2].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully Pack of " + firstPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + firstPack);
        }

        if (Id.Equals(pelderixInApp.SKUS[3].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully Pack of  " + secondPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + secondPack);
        }

        if (Id.Equals(pelderixInApp.SKUS[4].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully Pack of  " + thirdPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + thirdPack);
        }

        if (Id.Equals(pelderixInApp.SKUS[5].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Unlock All Cars");
            // Marks Car0 through Car4 as owned; the loop bound fixes the number of cars at five.
            for(int i=0;i<5;i++)
            {
                PlayerPrefs.SetInt("Car"+i,1);
            }
        }

        if (Id.Equals(pelderixInApp.SKUS[6].ID))
        {
            ConsoliPELDERIXUtills.logScreen("In Apps Purchased Successfully: Unlock Everything");
            // Repeats the level unlock of SKU 1 and the ad removal of SKU 0, and also hides the
            // unlock-all button.
            PlayerPrefs.SetInt("unlockLevel", Menus_Script_Handler.msh.levelParent.transform.childCount);
            Menus_Script_Handler.msh.levelCheck();
            ConsoliPELDERIXUtills.removeAds();
            RemoveAdsButton.SetActive(false);
            unlockAllButton.SetActive(false);
        }

    }

    public void RestoreButtonClick()
    {
        // Hands this handler to the restore call in the same way as PurchaseItem.
        PELDERIXInAppPurchases.restorePurchases(this);
    }

    public void PurchaseFailed(string Id)
    {
        if(pelderixInApp.SKUS[0].ID.Equals(Id))
            Debug.Log("######################## Remove Ads InApp Canceled ###########################");

        if (pelderixInApp.SKUS[1].ID.Equals(Id))
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");

        if (pelderixInApp.SKUS[2].ID.Equals(Id))
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");

        if (pelderixInApp.SKUS[3].ID.Equals(Id))
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");

        if (pelderixInApp.SKUS[4].ID.Equals(Id))
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");

        if (pelderixInApp.SKUS[5].ID.Equals(Id))
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");

        if (pelderixInApp.SKUS[6].ID.Equals(Id))
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");

        // Runs for any ID, matched or not, so every failed or canceled purchase closes the in-app
        // sheet.
        inAppSheet.SetActive(false);

    }


}
