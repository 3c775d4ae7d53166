// Stand-in for the ConsoliAds ad mediation SDK: ads are printed, not shown. A rewarded video is ready
// once LoadRewarded has been asked; showing a ready one raises onRewardedVideoAdShownEvent and then
// onRewardedVideoAdCompletedEvent, once, and it is no longer ready. The scene index only names the
// placement: all placements share the one rewarded video.
using System;

public class ConsoliAds
{
    static ConsoliAds instance;

    public static event Action onRewardedVideoAdShownEvent;
    public static event Action onRewardedVideoAdCompletedEvent;

    bool rewardedLoaded;
    bool adsHidden;

    public static ConsoliAds Instance
    {
        get
        {
            if (instance == null) instance = new ConsoliAds();
            return instance;
        }
    }

    public void LoadRewarded(int sceneIndex)
    {
        rewardedLoaded = true;
    }

    public bool IsRewardedVideoAvailable(int sceneIndex)
    {
        return rewardedLoaded;
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        if (!rewardedLoaded)
        {
            Console.WriteLine("ConsoliAds: no rewarded video loaded (scene " + sceneIndex + ")");
            return;
        }
        rewardedLoaded = false;
        Console.WriteLine("ConsoliAds: rewarded video shown (scene " + sceneIndex + ")");
        Raise(onRewardedVideoAdShownEvent);
        Raise(onRewardedVideoAdCompletedEvent);
    }

    // Each event comes as its own callback from the SDK: a handler's exception is logged, as the
    // engine logs it, and neither stops the other event nor reaches the caller of ShowRewardedVideo.
    static void Raise(Action e)
    {
        if (e == null) return;
        try
        {
            e();
        }
        catch (Exception ex)
        {
            UnityEngine.Engine.LogException(ex);
        }
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Console.WriteLine(adsHidden ? "ConsoliAds: interstitial skipped, ads hidden (scene " + sceneIndex + ")"
            : "ConsoliAds: interstitial shown (scene " + sceneIndex + ")");
    }

    public void hideAllAds()
    {
        adsHidden = true;
        Console.WriteLine("ConsoliAds: all ads hidden");
    }

    public void HideBanner()
    {
        Console.WriteLine("ConsoliAds: banner hidden");
    }

    // Forgets the loaded video and the hidden flags (the host's reset between runs); subscribers stay.
    internal static void Reset()
    {
        instance = null;
    }
}

namespace ConsoliInternal
{
    public static class ConfigData
    {
        public static class Mediation
        {
            // The rewarded-video placement the game loads and shows.
            public const int ADS_AN = 6;
        }
    }
}
