/*
 * Marks the next rewarded ad as the OnTest type on the shared ad manager, then shows it.
 */
using UnityEngine;

public class TestRewarded : MonoBehaviour
{
    public void ShowRewardedAD()
    {
        RewardedVideoAdsManager.Instance.rewardedAdType = RewardedVideoAdsManager.RewardedVideoType.OnTest;
        RewardedVideoAdsManager.Instance.ShowRewardedAd();
    }
}
