/*
 * A scene-persistent singleton that loads and shows rewarded videos through ConsoliAds. When the
 * shown event fires, it grants the reward selected by rewardedAdType. Start waits 4 s before it
 * subscribes and requests the first ad. ShowRewardedAd plays an ad if one is ready, or else asks
 * for a load. CompleteReward reads rewardedAdType only when the event arrives, so callers must set
 * it before showing the ad. After granting the reward, it loads the next ad.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardedVideoAdsManager : MonoBehaviour
{
    public enum RewardedVideoType {OnLevelCompleteDoubleCoins,OnRevive,OnReload,OnEnergyRefill,OnTest}
    public RewardedVideoType rewardedAdType;
    public GameObject faceBookRewardPanel;
    public GameObject doubleCoinsRewardpanel;
    public GameObject doubleCoinsPanel;
    public GameObject energyRefillPanel;
    static  RewardedVideoAdsManager instance;

    public static RewardedVideoAdsManager Instance { get => instance; set => instance = value; }
   

    private void Awake()
    {
        #region Singleton


        // The first instance is kept across scene loads; any later duplicate destroys its own
        // GameObject.
        if (Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
        #endregion
    }
    /// <summary>
    /// Until the 4 s wait ends, CompleteReward is not subscribed, so an ad shown earlier grants no
    /// reward.
    /// </summary>
    System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(4);
        ConsoliAds.onRewardedVideoAdShownEvent += CompleteReward;
        Debug.Log("Onrewarded Video bind");
        ConsoliAds.Instance.LoadRewarded(ConsoliInternal.ConfigData.Mediation.ADS_AN);
    }

   
    public bool isLoaded()
    {
        return ConsoliAds.Instance.IsRewardedVideoAvailable(ConsoliInternal.ConfigData.Mediation.ADS_AN);
    }
    public void ShowRewardedAd()
    {
       
        if (isLoaded())
        {
            ConsoliAds.Instance.ShowRewardedVideo(ConsoliInternal.ConfigData.Mediation.ADS_AN);
        }
        else
        {
            // When no ad is ready, this call only requests one; nothing is shown.
            ConsoliAds.Instance.LoadRewarded(ConsoliInternal.ConfigData.Mediation.ADS_AN);
            Debug.Log("Rewarded Video is not Loaded");

        }
        
    }

    private void OnEnable()
    {
      
    }

    private void OnDisable()
    {
        // The subscription is made only in Start, so re-enabling the object does not subscribe
        // again.
        ConsoliAds.onRewardedVideoAdShownEvent -= CompleteReward;
       
    }
    public void CompleteReward()
   {
        Debug.Log("Complete Reward");
        switch (rewardedAdType)
        {

            case RewardedVideoType.OnLevelCompleteDoubleCoins:
                // double yours coins after level complete
                GameManager.instance.OnDoubleYourCoinsCOmplete();
                GameManager.instance.DisableDoubleReward(); 
                Debug.Log("Into the SWitch" + rewardedAdType);
                doubleCoinsRewardpanel.SetActive(true);
                break;
            case RewardedVideoType.OnRevive:
                GameManager.instance.DoRevive();
                Debug.Log("Into the SWitch" + rewardedAdType);
                break;
            case RewardedVideoType.OnReload:
                doubleCoinsPanel.SetActive(true);
                GameManager.instance.RefillAmmo();
                Debug.Log("Into the SWitch" + rewardedAdType);
                break;
            case RewardedVideoType.OnEnergyRefill:
                energyRefillPanel.SetActive(true);
                EventManager.TriggerEvent("RefillEnergyEvent");
                Debug.Log("Into the SWitch" + rewardedAdType);
                break;
            case RewardedVideoType.OnTest:
                Debug.Log("Into the Switch " + rewardedAdType);


                break;
            default:
                break;
        }
        // Requests the next ad after every reward, including OnTest and unknown types.
        ConsoliAds.Instance.LoadRewarded(ConsoliInternal.ConfigData.Mediation.ADS_AN);
    }
}
