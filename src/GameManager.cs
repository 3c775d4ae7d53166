/*
 * Runs a level's HUD, pause and result flow. GameManager registers itself as the static instance,
 * loads PlayerData in Start and, while enabled, reacts to named EventManager events for ammo
 * refill, revive, coin doubling, the reload animation and civilian deaths. During play it holds
 * per-run counters such as totalKills, headShotKills, civilianKilled and kills per weapon.
 * LevelComplete turns those counters into coin rewards, adds them to the stage and chapter
 * objectives in chapterData, and unlocks the next stage or chapter on a first clear.
 * Time.timeScale is the shared pause state: result, pause and information screens lower it, and
 * handlers such as Resume, NextButtonClick and GameoverRestart set it back to 1. Energy pays for
 * replays: Update picks the cost while a result dialog is open, GameoverRestart spends it, and a
 * coroutine regains points over time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

/// <summary>
/// Serializable, so Unity shows chapterName and the levelManager array in the Inspector wherever a
/// Chapter is a serialized field.
/// </summary>
[System.Serializable]
public class Chapter
{
    public string chapterName;
    public LevelManager[] levelManager;

}
public class GameManager : MonoBehaviour
{

    public ChaptersScriptable[] chapterData;

    public Text timeText;
    public Text renaingBullets;
    public Text totalBullets;
    public Slider healthSlider;
    public Slider armorSlider;
    public Slider hostageIndicatorSlider;
    public GameObject ftueLevelFailedPanel;
    public GameObject pausePanel;
    public GameObject objectivePopoup;
    public GameObject safeOpenDialog;
    public GameObject levelCompleteDialog;
    public GameObject levelFailedDialog;
    public GameObject levelEndingFader;
    public GameObject loading;
    public GameObject pauseDialog;
    public GameObject offerPanel;
    public GameObject informationPanel;
    public GameObject reviveButton;
    public GameObject doubliCOinsButton;
    public GameObject refillAmmoPanel;
    public GameObject notEnoughCoins;
    public GameObject enjoyingPanel;
    public GameObject rateUs;
	public Image reloadButton;
	public Image crossHair;
	public Image grenadeButton;
	public Image aimButton;
    public WeaponScriptable[] weaponData;
    public Text headShotText;
    public Text energyText;
    public Text energyTimeText;
    public Text xpText;
    public Text penaltyText;
    public Text goldRewardText;
    public Text silverRewardText;
    public Text informationText;
    public Text grenadesText;
    public Text levelFailedText;
    public Text silverCoinsText;
    public Text energyDeduct;
    public Button restartButton;
    /// <summary>
    /// Set in Awake, so if more than one GameManager wakes, the last one to wake holds the
    /// reference.
    /// </summary>
    public static GameManager instance;
    public bool isGameStarted;
    public bool isGameOver;
    [HideInInspector]
    public Transform valuatIndicatorTransform;
    /// <summary>
    /// Pool of failure messages; LevelFailed picks one at random, so the array needs at least one
    /// entry.
    /// </summary>
    public string[] levelFailedstring;
    private HeistManager hesitManager;
    private UnityAction reloadButtonListener;
    private UnityAction civiliaDeadListener;
    private UnityAction doublecoinsListener;
    private UnityAction reviveListener;
    private UnityAction refillListener;

    /// <summary>
    /// Awake runs before OnEnable, so the five delegates exist before OnEnable subscribes them.
    /// Keeping them in fields means OnDisable unsubscribes the same objects.
    /// </summary>
    private void Awake()
    {
        reloadButtonListener = new UnityAction(AnimateReloadButton);
        civiliaDeadListener = new UnityAction(CivilianDeadCounter);
        refillListener = new UnityAction(RefillAmmo);
        reviveListener = new UnityAction(DoRevive);
        totalRefills = 10;
        doublecoinsListener = new UnityAction(OnDoubleYourCoinsCOmplete);
        instance = this;
        // Static, so the value outlives scene loads. It is cleared whenever a level's GameManager
        // wakes, and NextButtonClick sets it just before loading the menu.
        isNextButtonClicked = false;
    }

    public void DisableDoubleReward()
    {
        doubliCOinsButton.SetActive(false);
    }
    private void OnEnable()
    {
        // Subscriptions last only while the component is enabled. Note that "RefillEnergyEvent" is
        // wired to RefillAmmo, not to any energy method.
        EventManager.StartListening("RefillEnergyEvent", refillListener);
        EventManager.StartListening("ReviveEvent", reviveListener);
        EventManager.StartListening("DoubleCoinEvent", doublecoinsListener);
        EventManager.StartListening("AnimateReload", reloadButtonListener);
        EventManager.StartListening("CivilianDead", civiliaDeadListener);
    }



    /// <summary>
    /// Each "CivilianDead" event adds one here. CaclulateReward takes 3 silver per civilian, and
    /// ShowLevelCompleteText shows the same amount as the penalty.
    /// </summary>
    private void CivilianDeadCounter()
    {
        civilianKilled++;
    }

    private void OnDisable()
    {
        EventManager.StopListening("AnimateReload", reloadButtonListener);
        EventManager.StopListening("CivilianDead", civiliaDeadListener);
        EventManager.StopListening("ReviveEvent", reviveListener);
        EventManager.StopListening("DoubleCoinEvent", doublecoinsListener);
        EventManager.StopListening("RefillEnergyEvent", refillListener);
        // Stamps the moment of disabling under "PreviousTime". CheckEnergy reads it back to
        // measure how long the player was away.
        BayatGames.SaveGamePro.SaveGame.Save<System.DateTime>("PreviousTime", System.DateTime.Now);
    }
    /// <summary>
    /// Loaded in Start. Every method that changes coins, energy or grenades edits this object and
    /// then saves the whole of it through DataManager.
    /// </summary>
    public PlayerData data;
    public System.DateTime currentTime;
    public System.DateTime previousTime;


    System.TimeSpan timedelta;
    public AudioSource gamePlayAudio;
    public AudioSource audioSource;
    public AudioClip levelCompleteClip;
    public AudioClip levelFailedCLip;
    /// <summary>
    /// Maps a weapon index to the kills made with it in this run. The killByWeapon stage objectives
    /// read it.
    /// </summary>
    public Dictionary<int, int> killWithWeaponIndex = new Dictionary<int, int>();

    public void CountSpecificWeaponKills(int keyIndex)
    {
        // The first kill with a weapon creates its key at 0 so the increment below always has an
        // entry. For example, two calls with 2 leave {2: 2}.
        if (!killWithWeaponIndex.ContainsKey(keyIndex))
        {
            killWithWeaponIndex.Add(keyIndex, 0);
        }
        killWithWeaponIndex[keyIndex]++;
        
    }
    /// <summary>
    /// Resets both counts to 10 and unfreezes time in case the refill panel paused the game. It
    /// then saves. DoRevive calls it directly.
    /// </summary>
    public void RefillAmmo()
    {
        totalRefills = 10;
        data.totalGrandes = 10;
        Time.timeScale = 1;
        refillAmmoPanel.SetActive(false);
        DataManager.Instance.Save(data);
    }

    /// <summary>
    /// Undoes LevelFailed: hides the failed dialog and fader, and restores full speed from the
    /// near-zero scale. It refills ammo before handing off to HeistManager's own revive.
    /// </summary>
    public void DoRevive()
    {
        levelFailedDialog.SetActive(false);
        levelEndingFader.gameObject.SetActive(false);
        Time.timeScale = 1;
        RefillAmmo();
        HeistManager.instance.DoRevive();
    }

    /// <summary>
    /// Credits energy for time spent away and caps it at 20. If still below the cap, it starts the
    /// per-second regain. Example: 15 stored plus 2 earned gives 17, so energyToRefill becomes 3.
    /// </summary>
    void CheckEnergy()
    {
        previousTime = BayatGames.SaveGamePro.SaveGame.Load<System.DateTime>("PreviousTime");
        currentTime = System.DateTime.Now;
        timedelta = currentTime - previousTime;
        // Whole 3-minute blocks of the whole span: 7 minutes gives 2 points, 65 minutes gives 21.
        float energy = (int)timedelta.TotalMinutes / 3;
        data.totalEnergy += energy;
        // Anything above 20 is clipped, so 19 plus 5 earned stores 20 and no regain coroutine
        // starts.
        if (data.totalEnergy >= 20)
        {
            data.totalEnergy = 20;

        }
        else if (data.totalEnergy < 20)
        {
            // The cast drops any fractional energy, so 17.5 stored gives 2 points still to refill.
            energyToRefill = 20 - (int)data.totalEnergy;

            RefillEnergy();
        }
        DataManager.Instance.Save(data);
    }
    /// <summary>
    /// Costs exactly 500 silver; a balance of 500 is enough. The coin label refreshes in both
    /// branches, so a failed purchase still shows the current balance.
    /// </summary>
    public void RefillAmmoonSIlverCoins()
    {
        if (data.silverCoins >= 500)
        {
            data.silverCoins -= 500;
            DataManager.Instance.Save(data);
            RefillAmmo();
        }
        else
        {
            notEnoughCoins.SetActive(true);
        }
        silverCoinsText.text = data.silverCoins.ToString();
    }
    /// <summary>
    /// Records OnReload as the rewarded ad type on RewardedVideoAdsManager before asking ConsoliAds
    /// for the video with argument 6.
    /// </summary>
    public void RefillAmmoONRewardedVideo()
    {
        RewardedVideoAdsManager.Instance.rewardedAdType = RewardedVideoAdsManager.RewardedVideoType.OnReload;
        ConsoliAds.Instance.ShowRewardedVideo(6);

    }
    /// <summary>
    /// minutesToRefill is only stored (3 points gives 9 minutes). The coroutine keeps its own
    /// 180-second timer per point.
    /// </summary>
    void RefillEnergy()
    {
        minutesToRefill = energyToRefill * 3;

        StartCoroutine(RefillEnergyCoroutine());
    }
    /// <summary>
    /// Only the Minutes and Seconds parts are used, which is enough because the timer never exceeds
    /// 180 seconds. For example, 179 seconds shows "02 : 59 ".
    /// </summary>
    string TimeCalculations(float levelTime)
    {
        System.TimeSpan time = System.TimeSpan.FromSeconds(levelTime);
        return "Time For 1 Energy Point " + string.Format("{0:d2} : {1:D2} ", time.Minutes, time.Seconds);
    }
    /// <summary>
    /// Counts down from 180 one step per second. At zero it adds one energy point, saves, and
    /// starts again, stopping once energy reaches 20. WaitForSeconds uses scaled time, so the
    /// countdown stalls while timeScale is 0 or 0.0001.
    /// </summary>
    IEnumerator RefillEnergyCoroutine()
    {
        float timer = 180;
        while (data.totalEnergy < 20)
        {
            timer -= 1;
            if (timer <= 0)
            {
                data.totalEnergy++;
                DataManager.Instance.Save(data);
                timer = 180;


            }
            // energyTimeText may have been swapped by LevelFailed for a label inside the failed
            // dialog, so the countdown then shows there.
            energyTimeText.text = TimeCalculations(timer);
            yield return new WaitForSeconds(1);
        }
    }
    public int energyToRefill;
    public int minutesToRefill;
    /// <summary>
    /// Starts the reload animation via the Animator's "reload" bool. During the first-time tutorial
    /// it also shows tutorial indicator 3.
    /// </summary>
    void AnimateReloadButton()
    {
        if (HeistManager.instance.isFtue)
        {
            FirstTimeUserExperienceScript.instance.ShowIndicator(3);
        }
        reloadButton.GetComponent<Animator>().SetBool("reload", true);
    }
    /// <summary>
    /// Turning the object off and back on makes it go through enable again, even when it was
    /// already visible.
    /// </summary>
    public void SHowHeadShot()
    {
        headShotText.text = "HeadShot";
        headShotText.gameObject.SetActive(false);
        headShotText.gameObject.SetActive(true);
    }
    public void ShowTimesUp(string txtToShow)
    {
        headShotText.text = txtToShow;
        headShotText.gameObject.SetActive(false);
        headShotText.gameObject.SetActive(true);
    }
   public int currentChapterIndex;
    public int currentStageindex;

    /// <summary>
    /// HeistManager.instance is cached here, after every object's Awake has run. The chapter and
    /// stage indices come from static ChaptersManager fields, which keep their values across scene
    /// loads.
    /// </summary>
    void Start()
    {
        hesitManager = HeistManager.instance;
        data = DataManager.Instance.Load();
        currentChapterIndex = ChaptersManager.chapterIndex;
        currentStageindex = ChaptersManager.stageindex;
        silverCoinsText.text = data.silverCoins.ToString();
        grenadesText.text = data.totalGrandes.ToString();
    }

    /// <summary>
    /// Writes into the first Text found under the popup, then restarts the popup's DOTween
    /// animation with id "1".
    /// </summary>
    public void ShowText(string guidedText)
    {
        Text popupText = objectivePopoup.GetComponentInChildren<Text>();
        popupText.text = guidedText;
        objectivePopoup.GetComponent<DOTweenAnimation>().DORestartById("1");
    }
    /// <summary>
    /// Each frame a result dialog is open outside the tutorial, this sets the replay cost: 1 energy
    /// if the stage was already cleared, 3 if not. LevelComplete marks the stage cleared before the
    /// next frame, so replaying a stage just won costs 1. In the tutorial, energyRequired keeps
    /// whatever value it already had.
    /// </summary>
    void Update()
    {
        if (!hesitManager.isFtue)
        {
            if (levelCompleteDialog.activeSelf || levelFailedDialog.activeSelf)
            {
                if (chapterData[currentChapterIndex].chapterStages[currentStageindex].isStageCompleted)
                {
                    energyRequired = 1;
                }
                else
                {
                    energyRequired = 3;
                }
            }
        }

    }
    /// <summary>
    /// Loads the tutorial scene by name.
    /// </summary>
    public void ReloadLevel()
    {
        SceneManager.LoadScene("GamePlaySceneFTUE");
    }
    public int energyRequired;
    [HideInInspector]
    public int xp;
    [HideInInspector]
    public int totalKills;
    [HideInInspector]
    public int headShotKills;
    [HideInInspector]
    public int goldCoins;
    [HideInInspector]
    public int silverCoins;
    [HideInInspector]
    public int civilianKilled;
    [HideInInspector]
    public int totalRefills;
    /// <summary>
    /// Stops the music, plays the failure clip and shows an interstitial. The tutorial gets its own
    /// panel; otherwise the fader and failed dialog appear. Both paths then slow time to 0.0001.
    /// </summary>
    public void LevelFailed()
    {

        gamePlayAudio.Stop();
        audioSource.clip = levelFailedCLip;
        audioSource.Play();
        ConsoliAds.Instance.ShowInterstitial(5);
        if (HeistManager.instance.isFtue)
        {
            ftueLevelFailedPanel.SetActive(true);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:FTUEFailed");
            // Random.Range with ints excludes its upper bound, so any index from 0 to Length-1 can
            // be picked.
            levelFailedText.text = levelFailedstring[Random.Range(0, levelFailedstring.Length)];
        }
        else
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex + ":Level" + ChaptersManager.stageindex + ":LevelFailed");
            levelEndingFader.SetActive(true);
            // These child paths are fixed indices into the failed dialog's hierarchy. Reordering
            // its children makes these lookups pick other objects.
            energyText = levelFailedDialog.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>();
            energyTimeText = levelFailedDialog.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>();
            levelFailedDialog.SetActive(true);
            levelFailedText.text = levelFailedstring[Random.Range(0, levelFailedstring.Length)];
        }
            Time.timeScale = 0.0001f;
    }

    /// <summary>
    /// Deactivates every enemy in HeistManager's list, so no AI keeps acting behind the completion
    /// screen.
    /// </summary>
    void DisableAI()
    {
        for (int i = 0; i < HeistManager.instance.enemiesList.Count; i++)
        {
            HeistManager.instance.enemiesList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Integer Random.Range excludes its maximum, so each bonus is 10 to 49. Example: stage index
    /// 2, bonus 20 and 2 civilians killed gives 3000 + 20 - 6 = 3014 silver. Gold uses its own
    /// draw, so it ranges from 40 to 79.
    /// </summary>
    void CaclulateReward()
    {
        silverCoins = 1000 * (currentStageindex + 1) + UnityEngine.Random.Range(10, 50);
        silverCoins -= civilianKilled * 3;
        goldCoins = 10 * (currentStageindex + 1) + UnityEngine.Random.Range(10, 50);

    }





    /// <summary>
    /// Freezes play (music, AI, time scale 0), then shows the results and credits and saves the
    /// coins. Next it adds this run's counters to the objectives, and only on a first clear marks
    /// the stage done and unlocks what follows.
    /// </summary>
    public void LevelComplete()
    {
        levelEndingFader.SetActive(true);
        gamePlayAudio.Stop();
        audioSource.clip = levelCompleteClip;
        audioSource.Play();
        DisableAI();
        Time.timeScale = 0;
        isGameOver = true;
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex+ ":Level" + ChaptersManager.stageindex + ":LevelCompleted");
        EventManager.TriggerEvent("StopChasing");
        ConsoliAds.Instance.ShowInterstitial(4);
        // PlayerPrefs.GetInt returns 0 for a missing key, so the prompt shows on even, non-zero
        // stage indices until RateUSButton stores 1.
        if (ChaptersManager.stageindex % 2 == 0 && ChaptersManager.stageindex !=0 && PlayerPrefs.GetInt("RateUs") == 0)
        {
            enjoyingPanel.SetActive(true);
        }
        levelCompleteDialog.SetActive(true);

        // Integer range, so xp is 70 to 99.
        xp = Random.Range(70, 100);
            CaclulateReward();
        data.goldenCoins += goldCoins;
        data.silverCoins += silverCoins;
        DataManager.Instance.Save(data);
        ShowLevelCompleteText();
        // This runs on every completion, repeat plays too, so kill and headshot counts from each
        // run keep adding to objective progress. It runs before the unlocks, so a chapter
        // objective this run completes counts toward the next chapter.
        CheckStageAndChapterProgress();
        // First clear only: stage objective 0 is marked achieved, and chapter objective 2 counts
        // first clears. Reaching its target adds to chapterObjectiveCount.
        if (!chapterData[currentChapterIndex].chapterStages[currentStageindex].isStageCompleted)
        {
            chapterData[currentChapterIndex].chapterStages[currentStageindex].isStageCompleted = true;
            if (!chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[0].objectiveAchieved)
            {
                chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[0].objectiveAchieved = true;
            }
            if (!chapterData[currentChapterIndex].chapterObjectives[2].objectiveAchieved)
            {
                chapterData[currentChapterIndex].chapterObjectives[2].objectiveProgress++;
                if (chapterData[currentChapterIndex].chapterObjectives[2].objectiveProgress >= chapterData[currentChapterIndex].chapterObjectives[2].objectiveTarget)
                {
                    chapterData[currentChapterIndex].chapterObjectives[2].objectiveAchieved = true;
                    chapterData[currentChapterIndex].chapterObjectiveCount++;
                }
            }
            // With stage indices up to 4, each earlier stage unlocks the next. The chapter unlock
            // needs three achieved chapter objectives and a chapter index below 2. Because it sits
            // inside the first-clear block, it is checked only on the first clear of the last
            // stage.
            if (currentStageindex < 4)
            {
                chapterData[currentChapterIndex].chapterStages[currentStageindex + 1].stageUnlocked = true;
            }
            else if ((chapterData[currentChapterIndex].chapterObjectiveCount >= 3 && currentChapterIndex < 2))
            {
                PlayerPrefs.SetInt("UnlockedChapter", PlayerPrefs.GetInt("UnlockedChapter") + 1);
                chapterData[currentChapterIndex + 1].isChpaterUnlocked = true;
                chapterData[currentChapterIndex + 1].chapterStages[0].stageUnlocked = true;
            }
        }

    }





    /// <summary>
    /// Shows the amount with a minus sign, then restarts the text's DOTween tweens.
    /// </summary>
    public void EnergyDeductEffect(int amount)
    {
        energyDeduct.gameObject.SetActive(true);
         energyDeduct.text ="-"+ amount.ToString();
         energyDeduct.DORestart(); 
    }
    /// <summary>
    /// Opens this app's store page using Application.identifier. Storing RateUs = 1 stops
    /// LevelComplete from offering the prompt again.
    /// </summary>
    public void RateUSButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        PlayerPrefs.SetInt("RateUs", 1);
        rateUs.SetActive(false);

    }
    /// <summary>
    /// Counts the label up using unscaled time, since the completion screen runs at time scale 0.
    /// Lerp clamps at t/duration = 1 and returns exactly `to`, which ends the loop. Example: to
    /// 3014 over 1.5 s shows 1507 at 0.75 s. The label always starts at "0", and when from equals
    /// to the loop never runs.
    /// </summary>
    public IEnumerator TextCounter(Text txt, float duration, float from = 0, float to = 0)
    {
        float t = 0;
        float current = from;
		txt.text = 0.ToString();
		while (current != to)
		{
			current = Mathf.Lerp(from, to, t / duration);
			txt.text = ((int)current).ToString();
            t += Time.unscaledDeltaTime;
			yield return null;
		}
	}
	/// <summary>
	/// The penalty uses the same 3 per civilian that CaclulateReward subtracts.
	/// </summary>
	void ShowLevelCompleteText()
	{
		xpText.text = xp.ToString();
		StartCoroutine(TextCounter(penaltyText,1.5f, 0, civilianKilled * 3));
		StartCoroutine(TextCounter(goldRewardText, 1.5f, 0, goldCoins));
		StartCoroutine(TextCounter(silverRewardText, 1.5f, 0, silverCoins));
	}


    /// <summary>
    /// Adds this run's counters to every stage objective not yet achieved. Survive is met just by
    /// finishing, and killByWeapon reads the per-weapon dictionary. In the chapter loop only
    /// TotalKills and HeadShot advance here.
    /// </summary>
    void CheckStageAndChapterProgress()
    {
        for (int i = 0; i < chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives.Length; i++)
        {
            if (!chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveAchieved)
            {
                switch (chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveType)
                {
                   case ObjectiveType.TotalKills :
                        chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveProgress += totalKills;
                        if (chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveProgress >= chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveTarget)
                       {
                            chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveAchieved = true;
                        }
                        break;
                    case ObjectiveType.HeadShot:

                        chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveProgress += headShotKills;
                        if (chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveProgress >= chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveTarget)
                        {
                            chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveAchieved = true;
                        }
                        break;
                    case ObjectiveType.Survive:
                        chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveAchieved = true;
                        break;

                    case ObjectiveType.killByWeapon:

                        if (!chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveAchieved)
                        {
                            int weaponKills;
                            // TryGetValue leaves weaponKills at 0 when the weapon made no kills,
                            // so progress is unchanged.
                            killWithWeaponIndex.TryGetValue(chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].weaponIndex, out weaponKills);
                            chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveProgress += weaponKills;
                            if (chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveProgress >= chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveTarget)
                            {
                                chapterData[currentChapterIndex].chapterStages[currentStageindex].stageObjectives[i].objectiveAchieved = true;
                            }
                        }

                        break;
                }
            }
        }

        //Chaptur Objective Check

        for (int i = 0; i < chapterData[currentChapterIndex].chapterObjectives.Length; i++)
        {
            if (!chapterData[currentChapterIndex].chapterObjectives[i].objectiveAchieved)
            {
                switch (chapterData[currentChapterIndex].chapterObjectives[i].objectiveType)
                {
                    case ObjectiveType.TotalKills:
                        chapterData[currentChapterIndex].chapterObjectives[i].objectiveProgress += totalKills;
                        if (chapterData[currentChapterIndex].chapterObjectives[i].objectiveProgress >= chapterData[currentChapterIndex].chapterObjectives[i].objectiveTarget && !chapterData[currentChapterIndex].chapterObjectives[i].objectiveAchieved )
                        {
                            chapterData[currentChapterIndex].chapterObjectives[i].objectiveAchieved = true;
                            // chapterObjectiveCount counts achieved chapter objectives.
                            // LevelComplete needs 3 of them to unlock the next chapter.
                            chapterData[currentChapterIndex].chapterObjectiveCount += 1;
                        }
                        break;
                    case ObjectiveType.HeadShot:
                        chapterData[currentChapterIndex].chapterObjectives[i].objectiveProgress += headShotKills;
                        if (chapterData[currentChapterIndex].chapterObjectives[i].objectiveProgress >= chapterData[currentChapterIndex].chapterObjectives[i].objectiveTarget && !chapterData[currentChapterIndex].chapterObjectives[i].objectiveAchieved)
                        {
                            chapterData[currentChapterIndex].chapterObjectives[i].objectiveAchieved = true;
                            chapterData[currentChapterIndex].chapterObjectiveCount += 1;
                        }
                        break;
                    case ObjectiveType.Survive:
                        break;

                    case ObjectiveType.killByWeapon:

                        break;




                }








            }




        }

    }
    /// <summary>
    /// Sets the ad type before showing. If no video is available it only logs, and no reward
    /// follows. The "DoubleCoinEvent" subscription routes to OnDoubleYourCoinsCOmplete.
    /// </summary>
    public void DoubleYourCoinsButtons()
    {
        RewardedVideoAdsManager.Instance.rewardedAdType = RewardedVideoAdsManager.RewardedVideoType.OnLevelCompleteDoubleCoins;
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(6))
        {
            Debug.Log("Showing Rewarded Ad");
            ConsoliAds.Instance.ShowRewardedVideo(6);
        }
        else
        {
            Debug.Log("Rewarded Video is not Availale");
            
        }
    }

    /// <summary>
    /// Only restores time speed; hiding the panel is left to other code.
    /// </summary>
    public void CloseButton()
    {
        
        Time.timeScale = 1;
    }

    /// <summary>
    /// Marks the ad as a revive before showing it. DoRevive is the handler subscribed to
    /// "ReviveEvent".
    /// </summary>
    public void ReviveButtonClick()
    {
        RewardedVideoAdsManager.Instance.rewardedAdType = RewardedVideoAdsManager.RewardedVideoType.OnRevive;

        RewardedVideoAdsManager.Instance.ShowRewardedAd();
    }
    public void OnDoubleYourCoinsCOmplete()
    {
        // LevelComplete has already credited the reward once, so adding it again doubles it.
        data.goldenCoins += goldCoins;
        data.silverCoins += silverCoins;
        // The shown totals double after the second credit, so the counters replay up to the full
        // amount. Example: 3014 silver credited twice shows 6028.
        goldCoins *= 2;
        silverCoins *= 2;
        DataManager.Instance.Save(data);
        ShowLevelCompleteText();
    }

    /// <summary>
    /// Time.timeScale is global and carries into the next scene, so it is reset before loading the
    /// menu.
    /// </summary>
    public void NextButtonClick()
    {
        loading.SetActive(true);
        isNextButtonClicked = true;
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenuScene");
    }
    public static bool isNextButtonClicked;
    public static bool doubleCoinsRewardAdded;

    /// <summary>
    /// Spends the cost chosen by Update, then reloads the current scene by build index. Example: 2
    /// energy against a cost of 3 raises NotEnoughEnergyEvent; 5 energy leaves 2 and restarts.
    /// </summary>
    public void GameoverRestart()
    {  
        if (data.totalEnergy >= energyRequired)
        {
            data.totalEnergy -= energyRequired;
            DataManager.Instance.Save(data);
            loading.SetActive(true);
            Time.timeScale = 1;
            if (levelCompleteDialog.activeSelf)
            {
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex + ":Level" + ChaptersManager.stageindex + ":Restarted_ON_LEVELCOMPLETED");
            }
            else if (levelFailedDialog.activeSelf)
            {
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex + ":Level" + ChaptersManager.stageindex + ":Restarted_ON_LEVEL_FAILED");
            }
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else
        {
            EventManager.TriggerEvent("NotEnoughEnergyEvent");
        }

    }
    /// <summary>
    /// Logs analytics only when leaving from the pause dialog. Time is reset before the load for
    /// the same reason as NextButtonClick.
    /// </summary>
    public void MenuButtonClick()
    {
        if (pauseDialog.activeSelf)
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex + ":Level" + ChaptersManager.stageindex + ":Pause_Dialog_Menu_Button");
        }
        loading.SetActive(true);
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenuScene");

    }
    /// <summary>
    /// A time scale of 0 stops scaled-time coroutines and scaled animation until Resume sets it
    /// back.
    /// </summary>
    public void PuaseButtonClick()
    {
        Time.timeScale = 0.0f;
        pausePanel.SetActive(true);
    }
    /// <summary>
    /// Unlike GameoverRestart, restarting from pause costs no energy.
    /// </summary>
    public void RestartPause()
    {
        loading.SetActive(true);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex + ":Level" + ChaptersManager.stageindex + ":Restarted_ON_PAUSE");
        Time.timeScale = 1;
        ConsoliAds.Instance.ShowInterstitial(3);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Freezes time while the panel is shown. The panel accepts a click to close only after the
    /// two-second delay in AddButton.
    /// </summary>
    public void ShowInformation()
    {
        informationPanel.SetActive(true);
        StartCoroutine(AddButton());
        Time.timeScale = 0;
    }

    IEnumerator AddButton()
    {
        // Real time is needed here because the scaled clock is frozen at 0 and WaitForSeconds
        // would never finish.
        yield return new WaitForSecondsRealtime(2);
        informationPanel.GetComponent<Button>().onClick.AddListener(OnInformationPanelClick);
    }

    public void OnInformationPanelClick()
    {
        informationPanel.SetActive(false);
        // Removing the listener keeps a single handler attached when ShowInformation adds it again
        // next time.
        informationPanel.GetComponent<Button>().onClick.RemoveListener(OnInformationPanelClick);
        Time.timeScale = 1;
    }

    public void Resume()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }



}
