/*
 * Manages energy, capped at 20, which refills at one point every three minutes. On enable it loads
 * PlayerData, subscribes to the refill and not-enough-energy events, and CheckEnergy credits
 * points for the real time since the "PreviousTime" stamp that OnDisable saves. If energy is still
 * below the cap, a coroutine adds a point every 180 real seconds. Every change goes through
 * SaveEnergy so other scripts' copies stay in step. Update shows the value on the text and slider
 * each frame.
 */
using BayatGames.SaveGamePro;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class EnergyTimeController : MonoBehaviour
{
    public Text energyText;
    public Text energyRefillTImeText;
    public Slider energySLider;
    public GameObject notEnoughEnergyDialog;
    PlayerData data;

    public DateTime currentTime;
    public DateTime previousTime;
    TimeSpan timedelta;
    float minutesToRefill;
    int maxEnergy;
    int energyToRefill;
    UnityAction RefillEnergyListener;
    UnityAction notEnoughEnergyListener;
    private void Awake()
    {
        RefillEnergyListener = new UnityAction(RefillEnergyOnRewardComplete);
        notEnoughEnergyListener = new UnityAction(EnableNotEnoughEnergy);
        // Matches the slider's range to the energy cap used throughout.
        energySLider.maxValue = 20;
    }

    private void EnableNotEnoughEnergy()
    {
        notEnoughEnergyDialog.SetActive(true);
    }
 
    private void OnEnable()
    {
        // CheckEnergy and ShowEnergy both read data, so it is loaded before them.
        data = DataManager.Instance.Load();
        EventManager.StartListening("RefillEnergyEvent", RefillEnergyListener);
        EventManager.StartListening("NotEnoughEnergyEvent", notEnoughEnergyListener);
        CheckEnergy();
    }

    /// <summary>
    /// Handles "RefillEnergyEvent": reloads the latest save, fills energy to the cap, hides the
    /// dialog and saves.
    /// </summary>
    private void RefillEnergyOnRewardComplete()
    {
        data = DataManager.Instance.Load();
        data.totalEnergy = 20;
        notEnoughEnergyDialog.SetActive(false);
        SaveEnergy();
    }

    /// <summary>
    /// Copies the energy into whichever scene holder is present so its copy does not overwrite
    /// it later, and saves.
    /// </summary>
    void SaveEnergy()
    {
        if (MainMenuScript.instacne != null)
        {
            // In the main menu only the energy field is copied, but in gameplay GameManager's
            // whole data object is replaced.
            MainMenuScript.data.totalEnergy = data.totalEnergy;
        }
        else if (GameManager.instance != null)
        {
            GameManager.instance.data = data;
        }
        DataManager.Instance.Save(data);
    }

    void CheckEnergy()
    {
        previousTime = SaveGame.Load<DateTime>("PreviousTime");

        currentTime = DateTime.Now;

        timedelta = currentTime - previousTime;
        energySLider.value = data.totalEnergy;
        // The cast truncates the minutes before integer division, so whole three-minute periods
        // are credited. For example, 10.8 minutes gives 10 / 3 = 3 points.
        float minutes = (int)timedelta.TotalMinutes / 3;
        data.totalEnergy += minutes;
        if (data.totalEnergy >= 20)
        {
            data.totalEnergy = 20;
        }
        else if (data.totalEnergy < 20)
        {
            // Example: 14.0 energy after catch-up gives energyToRefill 6 and starts the coroutine.
            energyToRefill = 20 - (int)data.totalEnergy;
            RefillEnergy();
        }
        DataManager.Instance.Save(data);
    }
    private void Update()
    {
        ShowEnergy();
    }
    public void ShowEnergy()
    {
        energyText.text = "" + data.totalEnergy;
        energySLider.value = data.totalEnergy;
        if(data.totalEnergy >= 20)
        {
            energyRefillTImeText.gameObject.SetActive(false);
        }
        else
        {
            energyRefillTImeText.gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        EventManager.StopListening("RefillEnergyEvent", RefillEnergyListener);
        EventManager.StopListening("NotEnoughEnergyEvent", notEnoughEnergyListener);
        // This timestamp is what the next CheckEnergy subtracts from to credit offline time.
        SaveGame.Save<DateTime>("PreviousTime", DateTime.Now);
    }

    private void RefillEnergy()
    {
        minutesToRefill = energyToRefill * 3;
        StartCoroutine(RefillEnergyCoroutine());
    }

    string TimeCalculations(float levelTime)
    {
        // Formats seconds as two-digit minutes and seconds. For example, t = 125 shows "02 : 05".
        TimeSpan time = TimeSpan.FromSeconds(levelTime);
        return "Time For 1 Energy Point " + String.Format("{0:d2} : {1:D2} ", time.Minutes, time.Seconds);
    }

    public void WatchRewardedVideo()
    {
        // The ad type is set before the video is shown.
        RewardedVideoAdsManager.Instance.rewardedAdType = RewardedVideoAdsManager.RewardedVideoType.OnEnergyRefill;
        ConsoliAds.Instance.ShowRewardedVideo(6);
    }

    IEnumerator RefillEnergyCoroutine()
    {
        // 180 one-second ticks equal the three minutes per point used in CheckEnergy.
        // WaitForSecondsRealtime keeps counting even when Time.timeScale is 0.
        float t = 180;
        while(data.totalEnergy < 20)
        {
            t--;
            if (t <= 0)
            {
                // Reloaded first, so the point goes onto what the game saved since.
                data = DataManager.Instance.Load();
                data.totalEnergy++;
                SaveEnergy();
                t = 180;
            }
            energyRefillTImeText.text = TimeCalculations(t);    
            yield return new WaitForSecondsRealtime(1);
        }
    }
}
