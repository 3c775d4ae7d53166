/*
 * Drives one chapter's menu page from a ChaptersScriptable asset. On enable it fills the chapter
 * banner owned by MainMenuScript with the chapter name and objective sliders. It then reveals the
 * buttons of unlocked stages with a one-time fill animation and shows achievement stars on them.
 * The "ShowUnlockedStages" listener lets another panel, such as the purchase menu, re-run the
 * unlock pass while this page is enabled. A stage button click records the chapter and stage in
 * static fields and passes the asset to the stage panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ChaptersManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by stage position, so entry i belongs to chapterStages[i]. Child j of each button
    /// holds, as its own first child, the star for objective j.
    /// </summary>
    public List<GameObject> episodeButtons = new List<GameObject>();
    public ChaptersScriptable chapterData;
    public StageVisuals[] stageVisuals;
    public GameObject starPrefab;
    [Serializable]
    public class StageVisuals
    {
        public Image[] stageImages;
    }

    Slider[] chapterSliders;
    
    Text chapterNameText, chapterNoText;
    int unlockedStages;

    MainMenuScript mainMenu;


    //* CHAPTERS AND STAGE INDEX
    public static int chapterIndex, stageindex;

    //* Events System Controller
    UnityAction ShowUnlockedLevelsListener;

    #region Start And Enable

    private void Awake()
    {
        // Built once and kept, so OnDisable removes the same delegate that OnEnable registered.
        ShowUnlockedLevelsListener = new UnityAction(GetUnlockEpisodes);
    }

    private void OnEnable()
    {
        EventManager.StartListening("ShowUnlockedStages",ShowUnlockedLevelsListener);
        // Relies on MainMenuScript's Awake having already set instacne. AssignObjectives reads
        // fields of mainMenu, so this line must come first.
        mainMenu = MainMenuScript.instacne;
        AssignObjectives();
        GetUnlockEpisodes();
        SetChapterObjectiveSliderValues();
        SetStages();
    }

    private void OnDisable()
    {
        EventManager.StopListening("ShowUnlockedStages", ShowUnlockedLevelsListener);
    }

    #endregion

    #region Assigning Objectives

    void AssignObjectives()
    {
        chapterSliders = mainMenu.chapterObjectiveSlider;
        chapterNameText = mainMenu.chapterName;

        chapterNameText.text = chapterData.chapterName;
    }

    #endregion

    void GetUnlockEpisodes()
    {
        // Loops over chapterStages, so episodeButtons and stageVisuals need at least as many
        // entries. Locked stages are skipped and left as they are.
        for (int i = 0; i < chapterData.chapterStages.Length; i++)
        {
            if (chapterData.chapterStages[i].stageUnlocked)
            {
                episodeButtons[i].SetActive(true);
                episodeButtons[i].GetComponent<Button>().interactable = true;
                // The flag is stored on the asset, so the two-second fill plays once. Later
                // passes, including those triggered by "ShowUnlockedStages", set the images
                // straight to full.
                if (!chapterData.chapterStages[i].isStageAnimatinPlayed)
                {
                    Debug.Log(stageVisuals[i].stageImages.Length);
                    for (int j = 0; j < stageVisuals[i].stageImages.Length; j++)
                    {
                        stageVisuals[i].stageImages[j].DOFillAmount(1, 2f);
                    }
                    chapterData.chapterStages[i].isStageAnimatinPlayed = true;
                }
                else if (chapterData.chapterStages[i].isStageAnimatinPlayed)
                {
                    for (int j = 0; j < stageVisuals[i].stageImages.Length; j++)
                    {
                        stageVisuals[i].stageImages[j].fillAmount =1;
                    }
                }
            }
        }
    }

    #region Setting State Of Objective Banner

    //* Chapter Banner Manager Script Code Start Here

    // Initailly in MainMenu Set The 3 Objectives String and Objective level
    void SetChapterObjectiveSliderValues()
    {
        // Sliders are indexed by objective, so the banner needs at least as many sliders as the
        // asset has objectives.
        for (int i = 0; i < chapterData.chapterObjectives.Length; i++)
        {
            Text objectiveNameSlider = chapterSliders[i].transform.GetChild(3).GetComponent<Text>();
            Image sliderImage = chapterSliders[i].transform.GetChild(2).GetComponent<Image>();

            objectiveNameSlider.text = chapterData.chapterObjectives[i].objectiveName;

            chapterSliders[i].maxValue = chapterData.chapterObjectives[i].objectiveTarget;
            // The maximum is set before the tween, so a progress of 4 toward a target of 10
            // animates the slider to 40 percent over 0.6 seconds.
            chapterSliders[i].DOValue(chapterData.chapterObjectives[i].objectiveProgress, .6f);

        }
    }

    #endregion

    #region Set Stages

    public void SetStages()
    {
        // This loop runs over the buttons, so chapterStages needs at least episodeButtons.Count
        // entries.
        for (int i = 0; i < episodeButtons.Count; i++)
        {
            if (chapterData.chapterStages[i].stageUnlocked)
            {
                for (int j = 0; j < chapterData.chapterStages[i].objectiveCount; j++)
                {
                    // objectiveCount bounds the loop, so a stage with a count of 2 touches only
                    // its first two objectives and button children. A star is shown exactly when
                    // its objective is achieved.
                    episodeButtons[i].transform.GetChild(j).GetChild(0).gameObject.SetActive(chapterData.chapterStages[i].stageObjectives[j].objectiveAchieved);
                }
            }
        }
    }
    // We have created this method to avoid usage of Start Method
   
    #endregion

    #region On Stage Button Click

    public void StageButtonClick(int stageIndex)
    {
        mainMenu.stagePanel.SetActive(true);
        chapterIndex = chapterData.chapterIndex;
        stageindex= stageIndex;
        mainMenu.stagePanel.GetComponent<StageScript>().SetStageData(stageIndex, chapterData);
    }

    #endregion
}
