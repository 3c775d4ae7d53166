/*
 * Runs the tutorial level. Start either begins the guided steps or, on the first load in a
 * session, only sets the static isFtue flag, leaving the intro video showing. Each step moves a
 * pulsing DOTween indicator and guide text onto a control. Each "ftueListener" event then calls
 * DisableftuePanel, which hides the indicator and advances indicatorIndex to fire the next
 * scripted step: spawn an enemy, shoot, reload with the gun-switch hint, then switch guns.
 * DOExplosion ends the tutorial either with the completion video, which then loads the main menu,
 * or with the failed panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System.Collections;
using GameAnalyticsSDK;

public class FirstTimeUserExperienceScript : MonoBehaviour
{

    public GameObject ftueIndicator;
    public GameObject ftueLookIndicator;
    public Transform joyStick;
    public Transform reload;
    public Transform fire;
    public Transform aim;
    [HideInInspector]
    public bool isFireFtueShowed = false, isGunChangeFtueShowed = false, isGunReloadFtueShowed = false;
    public GameObject valutIndicatorDialog;
    public UnityAction ftueListener;
    public Text guidedText;
    [HideInInspector]
    public string textToShow;
    private int indicatorIndex = 0;
    private Sequence indicatorSequence;
    public VideoPlayer vid;
    public VideoPlayer ftueCompleteVideo;
    public GameObject videoPanel;
    public GameObject dialogPanel;
    public GameObject skipButton;
    public GameObject gamePlayPanel;
    public GameObject gamePlayControls;
    public GameObject loading;
    public GameObject ftueEndingFader;
    /// <summary>
    /// Static, so its value carries across scene reloads within one session.
    /// </summary>
    public static bool isFtue;
    public AudioSource bombTickSound;
    public GameObject explosionSound;
    public static FirstTimeUserExperienceScript instance;
    public GameObject lookIndicator;
    void Awake()
    {
        ftueListener = new UnityAction(DisableftuePanel);
        instance = this;
    }

    private void OnEnable()
    {
        EventManager.StartListening("ftueListener", new UnityAction(DisableftuePanel));
        vid.loopPointReached += DisableVideoPanel;
        ftueCompleteVideo.loopPointReached += LoadLevelOnLevelComplete;
    }

    private void OnDisable()
    {
        vid.loopPointReached -= DisableVideoPanel;
        ftueCompleteVideo.loopPointReached -= LoadLevelOnLevelComplete;
        EventManager.StopListening("ftueListener", new UnityAction(DisableftuePanel));
    }

    void Start()
    {
        EventManager.TriggerEvent("RunCivilianListener");
        HeistManager.instance.isFtue = true;
        // The skip button appears only after the intro video has once reached its end, which is
        // when DisableVideoPanel sets this flag.
        if (PlayerPrefs.GetInt("isCompleteVideoPlayed") == 1)
        {
            skipButton.SetActive(true);
        }

        if (isFtue)
        {
            StartFTUE();
            videoPanel.SetActive(false);
            MakeRunFoxMan();
            HeistManager.instance.currentHeistState = HeistState.DefendState;
        }
        else
        {
            isFtue = true;
        }
    }

    public void DOExplosion(bool isFtueComplete)
    {
        StartCoroutine(waitForExplosin(isFtueComplete));
      
    }

    /// <summary>
    /// Waits 2 s, spawns the explosion sound and shakes the camera, then waits 2 s more before
    /// choosing completion or the failed panel.
    /// </summary>
    IEnumerator waitForExplosin(bool isFtueComplete)
    {
        yield return new WaitForSeconds(2f);
        Instantiate(explosionSound);
        FindObjectOfType<WeaponManager>().ApplyCameraShake();
        yield return new WaitForSeconds(2f);
        if (isFtueComplete)
        {
            FTUEComplete();
        }
        else if (!isFtueComplete)
        {
            GameManager.instance.ftueLevelFailedPanel.SetActive(true);
        }
    }

    public void LoadLevelOnLevelComplete(VideoPlayer video)
    {
        // Runs when the completion video reaches its end: shows interstitial 0, then the loading
        // screen, then the main menu.
        ConsoliAds.Instance.ShowInterstitial(0);
        loading.SetActive(true);
        SceneManager.LoadScene("MainMenuScene");
    }

    /// <summary>
    /// Waits, shows the indicator's parent, then tweens both the indicator and the guide text onto
    /// the target control.
    /// </summary>
    public IEnumerator StartFTUE(float waitTime, Transform toMoveTransform,float timeToComplete)
    {
        yield return new WaitForSeconds(waitTime);
        ftueIndicator.transform.parent.gameObject.SetActive(true);
        CreateSequenceTween(ftueIndicator.transform, toMoveTransform, timeToComplete);
        guidedText.transform.DOMove(toMoveTransform.position, timeToComplete);
    }

    private void CreateSequenceTween(Transform t, Transform toMoveTransform, float timeToComplete)
    {
        // The sequence is kept in a field so DisableftuePanel can kill the looping pulse.
        Sequence s = indicatorSequence = DOTween.Sequence();
        // Move to the control, shrink, show the guide text, then pulse repeatedly until
        // DisableftuePanel kills it.
        s.Append(t.DOMove(toMoveTransform.position, timeToComplete))
       .Append(t.DOScale(new Vector3(1, 1, 0), 0.3f))
        .AppendCallback(Handle_OnComplete)
        .Append(t.DOScale(new Vector3(1.5f, 1.5f, 0), 1.5f)
            .SetLoops(10000)
            .SetEase(Ease.InElastic));
    }

    public void DisableftuePanel()
    {
        if (ftueIndicator.transform.parent.gameObject.activeSelf)
        {
            Debug.Log("called");
            ftueIndicator.transform.parent.gameObject.SetActive(false);
        }
        Time.timeScale = 1;
       
        guidedText.gameObject.SetActive(false);
        if (indicatorSequence != null)
            indicatorSequence.Kill();
        // Resets the scale so the next sequence starts large and shrinks to 1 on arrival.
        ftueIndicator.transform.localScale = new Vector3(10, 10, 0);
        indicatorIndex++;
        Debug.Log("Indicator Index = " + indicatorIndex);
        // The count decides the step. The first dismissal spawns an enemy after 3 s, the second
        // shoots and shows the look indicator, the third reloads and shows the gun-switch hint,
        // and the fourth switches guns.
        if (indicatorIndex == 1)
        {
            StartCoroutine(SpawnFirstPoliceMan());
        }

        if (indicatorIndex == 2)
        {
            EventManager.TriggerEvent("ShootEvent");
            StartCoroutine(EnableLookIndicator());
        }

        if (indicatorIndex == 3)
        {
            EventManager.TriggerEvent("ReloadEvent");
            ShowIndicator(2);
        }

        if (indicatorIndex == 4)
        {
            EventManager.TriggerEvent("SwitchGun");
        }
    }

    IEnumerator SpawnFirstPoliceMan()
    {
        yield return new WaitForSeconds(3);
        // Needs at least nine waypoints, because index 8 is used for both position and rotation.
        EnemyStateBehaviour enemy = Instantiate(HeistManager.instance.enemyPrefabs[0], HeistManager.instance.currentLevel.hostageRunPathWayPoints[8].position, HeistManager.instance.currentLevel.hostageRunPathWayPoints[8].rotation).GetComponent<EnemyStateBehaviour>();
        enemy.health = 20;
    }

    public void ShowIndicator(int index)
    {
        // Each hint shows at most once because of its flag. A repeated ShowIndicator(1), (2) or
        // (3) call does nothing.
        if (index == 1 && !isFireFtueShowed)
        {
            isFireFtueShowed = true;
            textToShow = "Use This Button to Shoot";
            StartCoroutine(StartFTUE(1f, fire.transform, .5f));
            // The first fire hint also marks the game as started.
            GameManager.instance.isGameStarted = true;
        }
        else if (index == 2 && !isGunChangeFtueShowed)
        {
            isGunChangeFtueShowed = true;
            textToShow = "Press this to Switch Guns";
            StartCoroutine(StartFTUE(3f, aim, .5f));
        }
        else if (index == 3 && !isGunReloadFtueShowed)
        {
            isGunReloadFtueShowed = true;
            textToShow = "Press here to Reload";
            StartCoroutine(StartFTUE(1f, reload, .5f));
        }
    }

    IEnumerator EnableLookIndicator()
    {
        yield return new WaitForSeconds(2);
        ftueLookIndicator.SetActive(true);
    }

    public void FTUEComplete()
    {
        EventManager.TriggerEvent("StopChasing");
        GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:FTUE_Completed");
        // Saves a PlayerPrefs flag so the completion is remembered after the app restarts.
        PlayerPrefs.SetInt("FTUEComplete", 1);
        ftueEndingFader.SetActive(true);
        ftueCompleteVideo.gameObject.SetActive(true);
        ftueCompleteVideo.Play();
    }

    public void MakeRunFoxMan()
    {
        EventManager.TriggerEvent("FoxManListener");
    }
    /// <summary>
    /// Called from inside the sequence after the shrink step, so the text appears only once the
    /// indicator has arrived.
    /// </summary>
    public void Handle_OnComplete()
    {
        guidedText.text = textToShow;
        guidedText.gameObject.SetActive(true);
        ftueIndicator.transform.localScale = new Vector3(1, 1, 0);
    }

    public void DisableVideoPanel(VideoPlayer video)
    {
        videoPanel.SetActive(false);
        dialogPanel.SetActive(true);
        Time.timeScale = 1;
        // Written only once, the first time the video finishes.
        if (PlayerPrefs.GetInt("isCompleteVideoPlayed") == 0)
        {
            PlayerPrefs.SetInt("isCompleteVideoPlayed", 1);
        }
    }

    /// <summary>
    /// The first step: makes sure the controls are visible, then points at the joystick after 1 s.
    /// </summary>
    public void StartFTUE()
    {
        if (!gamePlayControls.activeSelf)
        {
            gamePlayControls.SetActive(true);
        }
        textToShow = "Use JoyStick to Run";
        HeistManager.instance.SetDefendStateForFTUE();
        StartCoroutine(StartFTUE(1f, joyStick.transform, .5f));
    }
}
