/*
 * Holds rewarded-video state behind a static instance. IsLoaded always returns false, and Show
 * only logs and marks RVshown. CompleteReward forwards the reward to the gameplay manager.
 */
using System;
using LorneVex;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Random = UnityEngine.Random;

public class RewardedVideoManger : MonoBehaviour
{
    public static RewardedVideoManger instance;
    public bool RVshown;
    
    void OnEnable()
    {
        
    }

    private void OnDisable()
    {
     
        
    }

  
    void Start()
    {
        RVshown = false;
        instance = this;
    }

    

    public bool IsLoaded()
    {
        Debug.Log("Check Load");

        return false;
    }

    public void Show()
    {
        Debug.Log("reward ad");
        RVshown = true;
    }

    public void CompleteReward()
    {
        Debug.Log("Complete Reward Complete");
        GamePlayManager.instance.VideoReward();
    }
    
  
}
