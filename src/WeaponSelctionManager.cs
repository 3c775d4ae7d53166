/*
 * Runs the pre-mission weapon selection screen. On enable it shows the unlocked weapon cards and
 * the stage's recommended weapon, and while enabled it listens for UnLockedWeapon to show newly
 * bought ones. Cards set the two slot flags, and Update enables Start only when both are set and
 * picks the energy cost. StartButtonClick spends the energy, saves, and loads the gameplay scene
 * after a one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections;
using GameAnalyticsSDK;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class WeaponSelctionManager : MonoBehaviour
{
    public Image primaryWeaponImage, secondaryWeaponImage;

    public WeaponScript[] weaponButton;

    public ChaptersManager[] chapters;

    public GameObject noPrimaryWeapon, noSecondaryWeapon, loading;

    public Text energyText, energyTimeText,recomndedLevelText, recomndedWeaponText;

    public Text energyDeduct;

    public bool hasPrimaryWeapon;

    public bool hasSecondaryWeapon;

    public Button startButton;


    public Image RecomdedWeaponImage;

    public GameObject primaryWeaponSelectedButton, secondaryWeaponSelectedButton;

    int chapterindex, stageIndex;

    int energyRequired;

    bool isLoadingLevel;

    PlayerData data;

    UnityAction showUnlockedWeaponListener;

    private void Awake()
    {
        showUnlockedWeaponListener = new UnityAction(EnableUnlockedWeaponButton);
    }
    void Start()
    {

    }

    private void OnEnable()
    {
        data = MainMenuScript.data;
        
        EnableUnlockedWeaponButton();

        // Chapter and stage come from ChaptersManager's static indices, read on each enable.
        chapterindex = ChaptersManager.chapterIndex;

        stageIndex = ChaptersManager.stageindex;

        EventManager.StartListening("UnLockedWeapon", showUnlockedWeaponListener);

        Debug.Log("Chaoter index = " + chapterindex + " Stage index = " + stageIndex);

        SetRecomndedWeaponLevelImage();
    }

    void SetRecomndedWeaponLevelImage()
    {
        // The stage's recomndedWeaponIndex indexes weaponButton directly, so card order must match
        // those indices.
        RecomdedWeaponImage.sprite = weaponButton[chapters[chapterindex].chapterData.chapterStages[stageIndex].recomndedWeaponIndex].weaponSprite;

        recomndedWeaponText.text = weaponButton[chapters[chapterindex].chapterData.chapterStages[stageIndex].recomndedWeaponIndex].GetComponent<WeaponScript>().weaponData.weaponName;

        recomndedLevelText.text = "Weapon Level " + chapters[chapterindex].chapterData.chapterStages[stageIndex].recomdedWeaponLevel + "+";


    }

    void EnableUnlockedWeaponButton()
    {
        for (int i = 0; i < weaponButton.Length; i++)
        {
            // Locked cards are left as they are; this loop only switches unlocked ones on.
            if (weaponButton[i].weaponData.isWeaponUnlocked)
            {
                weaponButton[i].gameObject.SetActive(true);
            }
        }

    }

    string TimeCalculations(float levelTime)
    {
        TimeSpan time = TimeSpan.FromSeconds(levelTime);
        // Only the minutes and seconds components are shown: 125 s gives "02 : 05 " and 3700 s
        // gives "01 : 40 ".
        return "Time For One Energy Point" + string.Format("{0:d2} : {1:D2} ", time.Minutes, time.Seconds);
    }


    private void OnDisable()
    {
        EventManager.StopListening("UnLockedWeapon", showUnlockedWeaponListener);
        // Leaving the screen stops the load coroutine, so Start can be pressed again.
        isLoadingLevel = false;
    }

    public void OnSelectedPrimaryButtonClick()
    {

        // The static slot index picks the card to deselect, and that card clears this screen's
        // slot flag.
        weaponButton[WeaponLoadOutManager.primaryWeaponIndex].OnWeaponDeselect();


    }
    public void OnSelectedSecondaryButtonClick()
    {
        weaponButton[WeaponLoadOutManager.secondaryWeaponIndex].OnWeaponDeselect();
    }




    private void Update()
    {
        // Once started, the button stays off until the scene loads.
        if (hasPrimaryWeapon && hasSecondaryWeapon && !isLoadingLevel)
        {
            startButton.interactable = true;
        }
        else
        {
            startButton.interactable = false;
        }

        // Replaying a completed stage costs 1 energy, a new one 3.
        if (chapters[chapterindex].chapterData.chapterStages[stageIndex].isStageCompleted)
        {
            energyRequired = 1;
        }
        else
        {
            energyRequired = 3;
        }



        // data is read again each frame so the energy check sees the menu's current PlayerData.
        data = MainMenuScript.data;

    }
    public void EnergyDeductEffect(int amount)
    {
        energyDeduct.gameObject.SetActive(true);
        energyDeduct.text = "-" + amount;

        // DORestart replays the tweens on the text, so each deduction shows the effect again.
        energyDeduct.DORestart();
    }

    public void StartButtonClick()
    {

        // Example: 4 energy on a new stage leaves 1. isLoadingLevel is set at once, so Update
        // disables Start against a second press during the delay.
        if (data.totalEnergy >= energyRequired)
        {
            data.totalEnergy -= energyRequired;
            isLoadingLevel = true;

            EnergyDeductEffect(energyRequired);
            DataManager.Instance.Save(data);
            StartCoroutine(LoadLevelCoroutine());
        }
        else
        {
            EventManager.TriggerEvent("NotEnoughEnergyEvent");


        }


    }

    IEnumerator LoadLevelCoroutine()
    {
        // The one-second wait runs before the loading screen appears; the analytics event names
        // end with the chosen weapon indices.
        yield return new WaitForSeconds(1);
            loading.SetActive(true);

        // FTUE Analytics
        GameAnalytics.NewDesignEvent("UI_Navigation:WeaponSelectionScreen:StartGameButton");
        // FTUE Analytics for primary Weapon
        GameAnalytics.NewDesignEvent("UI_Navigation:WeaponSelectionScreen:PrimaryWeaponSelected" + WeaponLoadOutManager.primaryWeaponIndex);
        GameAnalytics.NewDesignEvent("UI_Navigation:WeaponSelectionScreen:SecondaryWeaponSlected" + WeaponLoadOutManager.secondaryWeaponIndex);

        SceneManager.LoadSceneAsync("GamePlayScene");
    }

}
