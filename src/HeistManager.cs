/*
 * Runs one heist level from setup to escape. It picks the chapter and level, instantiates the
 * level prefab, player, hostages and civilians, then drives a per-second defend loop that counts
 * the level timer down and spawns enemies until the safe opens. When the timer runs out, the loop
 * raises OpenSafe, unparents the loot and switches to EscapeState. Update, or the FTUE branch,
 * then starts the van countdown, which fails the level unless isMoneyCollected was set first. The
 * static instance is assigned in Awake and read by other components such as WeaponManager, so it
 * must exist before they wake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;
using System;
using Greyman;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;


public class HeistManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by chapterIndex, then each chapter's levelManager array by levelIndex, to choose
    /// which level prefab to instantiate.
    /// </summary>
    public Chapter[] chapters;

    public GameObject playerPrefab;

    public GameObject[] hostagePrefab;

    public GameObject[] civilianPrefab;

    /// <summary>
    /// Seconds since the last spawn made through CheckEnemyToSpwan; the defend loop waits for at
    /// least 3 before spawning again.
    /// </summary>
    private float timeAfterSpawn;

    private int chapterIndex;
    private int levelIndex;

    public HeistState currentHeistState;

    [HideInInspector] public bool isMoneyCollected;
    [HideInInspector] public bool isTimerStarted;


    public List<EnemyStateBehaviour> enemiesList = new List<EnemyStateBehaviour>();


    public List<CivilianAI> civiliansList = new List<CivilianAI>();

    public Dictionary<string, Transform> indicatorDictionary = new Dictionary<string, Transform>();

    public GameObject[] enemyPrefabs;

    /// <summary>
    /// Set once a state's handler has started, so CheckState does not run FindSafeState or start
    /// TimeCoroutine a second time.
    /// </summary>
    private bool inCurrentSate;
    private float currentLevelTime;

    public AudioSource tikTikSound;

    private GameObject player;
    [HideInInspector] public GameObject playerDead;

    [HideInInspector] public bool isFtue = false;
    [HideInInspector] public bool isFtueInformatinDialogShown=false;
    GameManager gameManager;

    [HideInInspector] public LevelManager currentLevel;

    Greyman.OffScreenIndicator offScreenIndicator;

    /// <summary>
    /// Filled by WeaponManager with the recommended weapon's damage value at its recommended level.
    /// </summary>
    public float recomndedEnemyHealth;
    public float recomndedEnemyFireRate;
    /// <summary>
    /// Assigned in Awake, so the last HeistManager to wake is the one others see.
    /// </summary>
    public static HeistManager instance;
    /// <summary>
    /// Handle of the van countdown, kept so DoRevive can stop it and start a fresh one.
    /// </summary>
    private Coroutine vanTimerCoroutine;


    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// The FTUE scene always plays chapter 0, level 0. Any other scene takes the indexes stored by
    /// ChaptersManager and puts them in the analytics event name; for example, chapter 2 stage 1
    /// gives Chapter2:Level1:LevelStarted.
    /// </summary>
    void Start()
    {

        if(SceneManager.GetActiveScene().name== "GamePlaySceneFTUE")
        {
            chapterIndex = 0;
            levelIndex = 0;
            GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:FTUE_Started");
        }
        else
        {
            chapterIndex = ChaptersManager.chapterIndex;
            levelIndex = ChaptersManager.stageindex;
            GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Chapter" + ChaptersManager.chapterIndex+ ":Level" + ChaptersManager.stageindex + ":LevelStarted");
        }

        gameManager = GameManager.instance;
        // InitGame must run before the next line, because it is what assigns currentLevel.
        InitGame();
        currentLevelTime = currentLevel.levelTime;
    }

    public void EnableEndingPoint()
    {
        currentLevel.levelEndPoint.gameObject.SetActive(true);
    }

    /// <summary>
    /// Works on an instantiated copy of the level prefab, so levelTime and other fields can change
    /// during play without altering the prefab held in chapters.
    /// </summary>
    void InitGame()
    {
        //instantiating the level
        GameObject level = Instantiate(chapters[chapterIndex].levelManager[levelIndex].gameObject);
        currentLevel = level.GetComponent<LevelManager>();

        player = Instantiate(playerPrefab, currentLevel.playerInitPoint.position, currentLevel.playerInitPoint.rotation);
        offScreenIndicator = player.GetComponentInChildren<Greyman.OffScreenIndicator>();

        // The drill stays hidden until SetDefendStateForFTUE shows it.
        currentLevel.drill.SetActive(false);

        SpawnCivilianandHostages();

        gameManager.informationText.text = currentLevel.currentLevelString;

        // Outside the FTUE the loot is detached and given an off-screen indicator straight away;
        // in the FTUE this happens when the defend timer ends.
        if (!isFtue) {
            currentLevel.loot.transform.SetParent(null);
            offScreenIndicator.AddIndicator(currentLevel.loot.transform, 0);
            gameManager.ShowInformation();
        }

    }

    /// <summary>
    /// Each employee spawn point gets a random hostage prefab and each civilian spawn point a
    /// random civilian prefab. Only civilians are recorded in civiliansList. Both prefab arrays
    /// need at least one entry whenever their spawn points exist.
    /// </summary>
    void SpawnCivilianandHostages()
    {
        for (int i = 0; i < currentLevel.buildingEmployeeSpawnPoints.Length; i++)
        {
            int randomPrefabIndex = UnityEngine.Random.Range(0, hostagePrefab.Length);
            Instantiate(hostagePrefab[randomPrefabIndex], currentLevel.buildingEmployeeSpawnPoints[i].position, currentLevel.buildingEmployeeSpawnPoints[i].rotation);

        }

        for (int i = 0; i < currentLevel.civilianSpawnPoints.Length; i++)
        {
            int randomPrefabIndex = UnityEngine.Random.Range(0, civilianPrefab.Length);
            civiliansList.Add(Instantiate(civilianPrefab[randomPrefabIndex], currentLevel.civilianSpawnPoints[i].position, currentLevel.civilianSpawnPoints[i].rotation).GetComponent<CivilianAI>());

        }

    }


    /// <summary>
    /// Enters the defend phase directly and starts TimeCoroutine, which sets inCurrentSate so
    /// CheckState will not start a second loop. In the FTUE it also activates the level's first
    /// child object.
    /// </summary>
    public void SetDefendStateForFTUE()
    {
        currentHeistState = HeistState.DefendState;
        currentLevel.drill.SetActive(true);
        gameManager.timeText.transform.parent.gameObject.SetActive(true);
        if (isFtue)
        {
            currentLevel.transform.GetChild(0).gameObject.SetActive(true);
        }

        StartCoroutine(TimeCoroutine());

    }


    /// <summary>
    /// Dispatches on currentHeistState, starting a state's handler only while inCurrentSate is
    /// false; the escape, success and failure states do nothing here.
    /// </summary>
    void CheckState()
    {
        switch (currentHeistState)
        {
            case HeistState.FindSafeState:

                if (!inCurrentSate)
                {

                    FindSafeState();
                }
                break;
            case HeistState.DefendState:

                if (!inCurrentSate)
                {
                    StartCoroutine(TimeCoroutine());
                }
                break;
            case HeistState.EscapeState:
                break;
            case HeistState.HeistSuccesState:
                break;
            case HeistState.HeistFialedState:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs the defend phase. After an opening wave of five enemies, it ticks once per second,
    /// decrementing levelTime and spawning reinforcements, until levelTime drops below 1. The state
    /// then moves to EscapeState, which ends the loop.
    /// </summary>
    IEnumerator TimeCoroutine()
    {
        inCurrentSate = true;
        gameManager.healthSlider.transform.parent.gameObject.SetActive(true);
        for (int i = 0; i < 5; i++)
        {
            SpawnEnemies(0);
        }
        EventManager.TriggerEvent("RunCivilianListener");
        while (currentHeistState == HeistState.DefendState)
        {

            yield return new WaitForSeconds(1f);
            // Both counters move by one per tick, so a level with levelTime 90 opens the safe
            // after 90 ticks.
            timeAfterSpawn++;
            currentLevel.levelTime--;

            // Spawning needs room under maxEnemiesCount and at least 3 ticks since the last
            // CheckEnemyToSpwan spawn. A top spawn alone does not reset timeAfterSpawn, so the
            // next tick may spawn again.
            if (enemiesList.Count < currentLevel.maxEnemiesCount && timeAfterSpawn >= 3)
            {
                print("Spawning");
                // Once levelTime reaches swatTeamTime, an extra enemy comes from the top points
                // when the level has any, in addition to the spawn below.
                if (currentLevel.levelTime <= currentLevel.swatTeamTime)
                {
                    if (currentLevel.enemiesInitPointsFromTop.Length > 0)
                    {
                        SpawnEnemiesFromTop(1);
                    }
                    else
                    {
                        CheckEnemyToSpwan();
                    }

                }

                if (civiliansList.Count <= 0 && isFtue)
                {
                    civiliansList.Add(Instantiate(civilianPrefab[UnityEngine.Random.Range(0,civilianPrefab.Length)], currentLevel.hostageRunPathWayPoints[0].position, currentLevel.hostageRunPathWayPoints[0].rotation).GetComponent<CivilianAI>());
                    EventManager.TriggerEvent("RunCivilianListener");
                }

                // With 30 or more seconds left a ground enemy always spawns; below 30 a coin flip
                // chooses between a ground spawn and a top spawn. At exactly 30 this branch calls
                // CheckEnemyToSpwan, which then picks prefab 2 because its own test is strictly
                // greater than 30.
                if (currentLevel.levelTime >= 30)
                {
                    CheckEnemyToSpwan();
                }
                else
                {
                    int randomIndex = UnityEngine.Random.Range(0, 2);

                    if (randomIndex == 0)
                    {
                        CheckEnemyToSpwan();
                    }
                    if (randomIndex == 1)
                    {
                        if (currentLevel.enemiesInitPointsFromTop.Length > 0)
                        {
                            SpawnEnemiesFromTop(1);
                          
                        }
                        else
                        {
                            CheckEnemyToSpwan();
                        }
                    }
                }

                

            }



            gameManager.timeText.text = TimeCalculations(currentLevel.levelTime);

            // Below one second the safe opens: the drill is hidden, the loot is shown, OpenSafe is
            // raised for LevelManager, and the open flag is set on the safe's own Animator, or on
            // its parent's if it has none.
            if (currentLevel.levelTime < 1)
            {

                currentLevel.drill.SetActive(false);

                currentLevel.loot.SetActive(true);
                EventManager.TriggerEvent("OpenSafe");

                if (currentLevel.lootSafe.GetComponent<Animator>() != null)
                {
                    currentLevel.lootSafe.GetComponent<Animator>().SetBool("open", true);

                }
                else
                {
                    currentLevel.lootSafe.GetComponentInParent<Animator>().SetBool("open", true);

                }

                // Repeatedly scales the Loot indicator, if one is registered, up to twice its size
                // over half a second.
                for (int i = 0; i < indicatorDictionary.Count; i++)
                {
                    if (indicatorDictionary.ContainsKey("Loot"))
                    {

                        indicatorDictionary["Loot"].transform.DOScale(2f, 0.5f).SetEase(Ease.Linear).SetLoops(10000).timeScale = 1f;
                    }

                }
                // In the FTUE the loot indicator and message are shown here, once. The van timer
                // is also started here, because Update skips the FTUE.
                if (isFtue && !isFtueInformatinDialogShown)
                {
                    isFtueInformatinDialogShown = true;
                    print("Time Ending");
                    offScreenIndicator.AddIndicator(currentLevel.loot.transform, 0);
                    gameManager.informationText.text = "Go to Vault and Collect the Money";
                    gameManager.ShowInformation();
                    if (currentLevel.isVanTimer)
                        vanTimerCoroutine = StartCoroutine(TimeToExplosionCoROutine());
                }

                currentLevel.loot.transform.SetParent(null);

                // Leaving DefendState ends the while loop; outside the FTUE, Update then starts
                // the escape timer.
                currentHeistState = HeistState.EscapeState;
            }

        }
    }
    /// <summary>
    /// Restores a dead player: re-enables movement, clears isDead, swaps back to the main camera,
    /// destroys playerDead and resets health to 500, then sets every listed enemy chasing again. A
    /// van countdown that was started is restarted from the full goToVanTimer, so a player who died
    /// with 10 of 60 seconds left gets 60 again.
    /// </summary>
    public void DoRevive()
    {
        PlayerHealthScript playerHealthScript = player.GetComponent<PlayerHealthScript>();
        playerHealthScript.gameObject.GetComponent<CharacterController>().enabled = true;
        playerHealthScript.isDead = false;

        gameManager.levelFailedDialog.SetActive(false);

        EventManager.TriggerEvent("StartChasing");

        playerHealthScript.mainCamera.SetActive(true);
        playerHealthScript.animationCamera.SetActive(false);

        Destroy(playerDead);
        player.gameObject.SetActive(true);

        playerHealthScript.playerHealth = 500f;
        playerHealthScript.Armor = 300f;
        playerHealthScript.healthSlider.value = playerHealthScript.playerHealth;

        playerHealthScript.Armor = 200f;

        foreach (var enemy in enemiesList)
        {
            enemy.StartChasingPlayer();
        }

        if (vanTimerCoroutine != null)
        {
            StopCoroutine(vanTimerCoroutine);

            vanTimerCoroutine = StartCoroutine(TimeToExplosionCoROutine());

        }
    }

    /// <summary>
    /// Counts t down once per second from goToVanTimer, stopping early when isMoneyCollected turns
    /// true. Each tick keeps the tick sounds playing and refreshes the timer text. If time runs out
    /// without the money, it hides the loot indicator. It then either plays the FTUE explosion or
    /// shows Time's Up, freezes time and starts the failure coroutine.
    /// </summary>
    IEnumerator TimeToExplosionCoROutine()
    {
        float t = currentLevel.goToVanTimer;
        while (t > 0 && !isMoneyCollected)
        {
            yield return new WaitForSeconds(1f);
            t--;

            if (isFtue && !FirstTimeUserExperienceScript.instance.bombTickSound.isPlaying)
            {
                FirstTimeUserExperienceScript.instance.bombTickSound.Play();
            }

            if (!tikTikSound.isPlaying)
            {
                tikTikSound.Play();
            }

            gameManager.timeText.text = TimeCalculations(t);
            gameManager.timeText.transform.DOScale(1.1f, 1f).SetEase(Ease.InExpo).SetLoops(1000, LoopType.Yoyo).timeScale = 1f;
        }

        if (t <= 0 && !isMoneyCollected)
        {
            if (indicatorDictionary.ContainsKey("Loot"))
            {
                indicatorDictionary["Loot"].gameObject.SetActive(false);
            }

            if (isFtue)
            {
                FirstTimeUserExperienceScript.instance.DOExplosion(false);
            }

            if (!isFtue)
            {
                gameManager.informationText.text = "Time's Up";
                gameManager.ShowInformation();
                Time.timeScale = 0f;
                StartCoroutine(LevelFailedCoroutine());
            }
        }
    }

   
    /// <summary>
    /// Freezes time again and hands the failed level to GameManager.LevelFailed after its
    /// two-second wait.
    /// </summary>
    IEnumerator LevelFailedCoroutine()
    {
        yield return new WaitForSeconds(2f);

        Time.timeScale = 0f;
        gameManager.LevelFailed();
    }

    // Update is called once per frame
    void Update()
    {

        // isTimerStarted makes this run once. On the first frame in EscapeState outside the FTUE,
        // it turns the timer red, pulses it, announces goToVanTimer seconds and starts the van
        // countdown if the level uses one.
        if (!isTimerStarted && currentHeistState == HeistState.EscapeState && !isFtue)
        {
            isTimerStarted = true;

            gameManager.timeText.color = Color.red;

            gameManager.timeText.rectTransform.DOScale(1.1f, 1f).SetLoops(1000);

            gameManager.informationText.text = "Safe is Opened You Have " + currentLevel.goToVanTimer + " Seconds To Loot the Safe and Escape";

            gameManager.ShowInformation();

            // Without isVanTimer, vanTimerCoroutine stays null, so DoRevive starts no timer.
            if (currentLevel.isVanTimer)
                vanTimerCoroutine = StartCoroutine(TimeToExplosionCoROutine());



        }
    }

    /// <summary>
    /// Sets the drill's active state to value, so true shows it and false hides it.
    /// </summary>
    public void DIsableDrill(bool value)
    {
        currentLevel.drill.SetActive(value);
    }

    /// <summary>
    /// Formats seconds as minutes and seconds, two digits each, with a trailing space: 75 gives 01
    /// : 15, while zero or negative gives 00 : 00. Only the Minutes part of the TimeSpan is used,
    /// so 3675 seconds also gives 01 : 15.
    /// </summary>
    string TimeCalculations(float levelTime)
    {
        if (levelTime <= 0)
        {
            return string.Format("{0:d2} : {1:D2} ", 0, 0);
        }
        TimeSpan timeLeft = TimeSpan.FromSeconds(levelTime);
        return string.Format("{0:d2} : {1:D2} ", timeLeft.Minutes, timeLeft.Seconds);
    }

    /// <summary>
    /// Only marks the state as entered, so CheckState calls this once.
    /// </summary>
    public void FindSafeState()
    {
        inCurrentSate = true;

    }


    /// <summary>
    /// Always uses prefab 3. For a count above 1 it fills the first count top points, so the level
    /// needs that many. For 1 or less it picks one of the first three, so the level needs at least
    /// three top points.
    /// </summary>
    void SpawnEnemiesFromTop(int count)
    {
        if (count > 1)
        {
            for (int i = 0; i < count; i++)
            {
                Instantiate(enemyPrefabs[3], currentLevel.enemiesInitPointsFromTop[i].position, currentLevel.enemiesInitPointsFromTop[i].rotation);

            }
        }
        else
        {
            int randomIndex = UnityEngine.Random.Range(0, 3);
            Instantiate(enemyPrefabs[3], currentLevel.enemiesInitPointsFromTop[randomIndex].position, currentLevel.enemiesInitPointsFromTop[randomIndex].rotation);
        }
    }
    /// <summary>
    /// Picks the ground enemy type from the time left: above 30 seconds, prefab 0 or 1 at random,
    /// otherwise prefab 2. For example, 31 gives 0 or 1 and 30 gives 2. It also resets
    /// timeAfterSpawn, restarting the 3-tick spawn gap.
    /// </summary>
    void CheckEnemyToSpwan()
    {
        int randomIndex = 0;
        if (currentLevel.levelTime > 30)
        {
            randomIndex = UnityEngine.Random.Range(0, 2);
        }
        else
        {
            randomIndex = 2;
        }
        timeAfterSpawn = 0f;

        SpawnEnemies(randomIndex);

    }
    void SpawnEnemies(int enemyToSpwanIndex)
    {
        // Chapter 1 spawns only prefab 2; the local chapterIndex is 0 in the FTUE scene.
        if (chapterIndex == 1)
        {
            enemyToSpwanIndex = 2;
        }

        // A random ground spawn point is used. The position comes from the level instance and the
        // rotation from the same index in the level prefab stored in chapters.
        int randomIndex = UnityEngine.Random.Range(0, currentLevel.enemiesInitPoint.Length);

        GameObject newEnemy = Instantiate(enemyPrefabs[enemyToSpwanIndex], currentLevel.enemiesInitPoint[randomIndex].position, chapters[chapterIndex].levelManager[levelIndex].enemiesInitPoint[randomIndex].rotation);

        // FTUE enemies get 40 health regardless of the prefab's value.
        if (isFtue)
        {
            newEnemy.GetComponent<EnemyStateBehaviour>().health = 40f;
        }
    }
}
