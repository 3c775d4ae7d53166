/*
 * Keeps one AdsManager alive across scene loads and listens for ConsoliAds rewarded-video
 * completion while enabled. When a video finishes, the static rewdedVideoType picks the reward.
 * Only ON_COINS_DOUBLE has an action, which hands off to GameManager; the other two values do
 * nothing here.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
    public enum RewardedVideoType {ON_COINS_DOUBLE,ON_REVIVE,ON_EXITOFFER}

    public static RewardedVideoType rewdedVideoType;
    private static AdsManager instance;
    public static AdsManager Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    private void Awake()
    {
        // The first instance survives scene changes, and any later copy destroys its own
        // GameObject.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += OnRewardedVideoComplete;
    }

    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= OnRewardedVideoComplete;
    }

    void OnRewardedVideoComplete()
    {
        if (rewdedVideoType == RewardedVideoType.ON_COINS_DOUBLE)
        {
            GameManager.instance.OnDoubleYourCoinsCOmplete();
        }
    }
}
