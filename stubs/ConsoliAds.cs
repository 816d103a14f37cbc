// Stand-in for the ConsoliAds ad service (not rebuilt): it prints what would show, shows nothing
// once ads are removed, and plays a rewarded video to its end at once.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdShownEvent;
    public bool hideAds;
    public string rateUsURL, moreFunURL;

    // Kept over scene loads; a second copy removes itself.
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
            Destroy(gameObject);
    }

    public string RateUsURL() => rateUsURL;

    public string MoreFunURL() => moreFunURL;

    internal static void RewardedVideoShown() => onRewardedVideoAdShownEvent?.Invoke();
}

public static class ConsoliPELDERIXUtills
{
    static bool adsRemoved => ConsoliAds.Instance && ConsoliAds.Instance.hideAds;

    public static void log(string message) => Console.WriteLine("Ads log: " + message);

    public static void logScreen(string message) => Console.WriteLine("Ads screen log: " + message);

    public static void showAd(int scene) => Show("interstitial " + scene);

    public static void showBanner() => Show("banner");

    public static void showExitAd() => Show("exit ad");

    static void Show(string ad)
    {
        if (!adsRemoved)
            Console.WriteLine("Ad: " + ad);
    }

    public static void removeAds()
    {
        ConsoliAds.Instance.hideAds = true;
        PlayerPrefs.SetInt("RemoveAds", 1);
    }

    public static void showRewardedVideo()
    {
        Console.WriteLine("Ad: rewarded video played");
        ConsoliAds.RewardedVideoShown();
    }
}
