/*
 * Chapter selection screen that redraws whichever chapter currentChapterID points at: its name and
 * number, the stage buttons in that chapter's UI group, and a ChapterObjectiveLoader row for each
 * chapter objective. The ID changes in two ways. The next/previous buttons also update the arrow
 * buttons and show only the matching group. A horizontal scroll position switches between chapters
 * 1 and 2. Choosing a stage writes the chapter and stage IDs into PrefsHandler for the stage panel
 * to read.
 */
using UnityEngine;
using LorneVex;
using UnityEngine.UI;

namespace LorneVex
{
    [DevClassHeader("Story Manager", true, "icon_v2", false, "")]
    public class StoryManager : DevMonoBehaviour
    {
        [DevEditorToolbar("Objectives UI")]

        [Header("----- Chapter UI -----")]
        public Text chapterNoText;
        public Text chapterNameText;
        public Sprite lockedStageSprite;
        public Sprite unlockedStageSprite;
        public Button nextChapterButton;
        public Button prevChapterButton;

        [Header("----- Chapter Objectives -----")]
        public GameObject objectivePrefab;
        public GameObject objectiveContentPanel;
        /// <summary>
        /// Holds one UI group per chapter, indexed by chapter ID minus one, so chapter IDs are
        /// expected to run 1, 2, 3 in array order. Each group's children are stage buttons in
        /// stage-array order.
        /// </summary>
        public GameObject[] chapterUIArray;

        Chapter currentChapter;

        /// <summary>
        /// Starts at chapter 1; every redraw uses this value both for the GameDataManager lookup
        /// and to index chapterUIArray.
        /// </summary>
        int currentChapterID = 1;

        #region //Initialization

        private void Start()
        {
            LoadChaptersData();
        }

        void LoadChaptersData()
        {
            currentChapter = GameDataManager.instance.GetChapterByID(currentChapterID);
            chapterNameText.text = currentChapter.chapterName;
            chapterNoText.text = "Chapter " + currentChapter.chapterID;
            SetChapterStages();
            LoadObjectivesData();
        }

        void SetChapterStages()
        {
            // Stage i drives child i of the chapter's group, so each group needs at least as many
            // children as the chapter has stages.
            for (int i = 0; i < currentChapter.chapterStages.Length; i++)
            {
                // Unlocked stages get an interactable button, the unlocked sprite, child 0 shown
                // and child 1 hidden; locked stages get the reverse.
                if (currentChapter.chapterStages[i].stageUnlocked == true)
                {
                    chapterUIArray[currentChapterID-1].transform.GetChild(i).GetComponent<Button>().interactable = true;
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).GetComponent<Image>().sprite = unlockedStageSprite;
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).GetComponent<Button>().interactable = false;
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).GetComponent<Image>().sprite = lockedStageSprite;
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
                    chapterUIArray[currentChapterID - 1].transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(true);
                }
            }
        }

        void LoadObjectivesData()
        {
            // The panel is cleared first, so switching chapters replaces the objective rows
            // instead of appending to them.
            DevExtensions.DestroyAllChilds(objectiveContentPanel.transform);
            for (int i = 0; i < currentChapter.chapterObjectives.Length; i++)
            {
                InstantiateNewObjectiveUI(currentChapter.chapterObjectives[i]);
            }
        }

        void InstantiateNewObjectiveUI(Objective objective)
        {
            GameObject newObjective;
            newObjective = Instantiate(objectivePrefab);
            newObjective.transform.SetParent(objectiveContentPanel.transform);
            DevExtensions.ResetLocalScaleAndPosition(newObjective.transform);
            newObjective.GetComponent<ChapterObjectiveLoader>().UpdateObjectiveUI(objective);
        }

        #endregion

        #region //Button Handling

        /// <summary>
        /// Threshold of 0.5: on chapter 1, scrolling past halfway loads chapter 2, and on chapter
        /// 2, going back below halfway loads chapter 1. The current-ID checks keep each scroll
        /// event from reloading the same chapter, and exactly 0.5 changes nothing. This path
        /// reloads content only; arrow buttons and group visibility are left as they are.
        /// </summary>
        public void ScrollViewValue(Vector2 scrollPosition)
        {
            if (scrollPosition.x > 0.5f && currentChapterID == 1)
            {
                currentChapterID = 2;
                LoadChaptersData();
                Debug.Log("Scroll To Chapter:"+ currentChapterID);
            }
            else if(scrollPosition.x <0.5f && currentChapterID == 2)
            {
                currentChapterID = 1;
                LoadChaptersData();
                Debug.Log("Scroll To Chapter:" + currentChapterID);
            }
        }

        /// <summary>
        /// The stage ID comes from the button's event argument; both IDs are stored before
        /// MainMenuManager opens the stage panel.
        /// </summary>
        public void OpenChapterStage(int stageID)
        {
            PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = currentChapterID;
            PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = stageID;
            MainMenuManager.instance.OpenStagePanel(true);
        }

        /// <summary>
        /// The ID is changed without a bounds check here; its range depends only on which arrow
        /// buttons SetChapterUIButtons leaves active.
        /// </summary>
        public void OpenNextChapter()
        {
            currentChapterID++;
            UpdateChapterView();
        }

        public void OpenPreviousChapter()
        {
            currentChapterID--;
            UpdateChapterView();
        }

        /// <summary>
        /// Updates the arrow buttons first, then the visible chapter group, then reloads the
        /// chapter's content.
        /// </summary>
        void UpdateChapterView()
        {
            SetChapterUIButtons(currentChapterID);
            OpenChapterStagesUI();
            LoadChaptersData();
        }

        /// <summary>
        /// With three chapters: ID 1 hides previous and shows next; ID 2 shows both; ID 3 shows
        /// previous and hides next. An ID below 1 or above the count matches neither branch, so the
        /// buttons keep their last state.
        /// </summary>
        void SetChapterUIButtons(int ID)
        {
            if (ID > 1 && ID <= GameDataManager.instance.GetTotalChaptersCount())
            {
                prevChapterButton.gameObject.SetActive(true);
                nextChapterButton.gameObject.SetActive(true);
                if (ID == GameDataManager.instance.GetTotalChaptersCount())
                {
                    nextChapterButton.gameObject.SetActive(false);
                }
            }

            if (ID == 1)
            {
                prevChapterButton.gameObject.SetActive(false);
                nextChapterButton.gameObject.SetActive(true);
            }
        }

        void OpenChapterStagesUI()
        {
            // Every group is hidden first, so exactly one chapter's stage buttons are visible
            // afterwards.
            for (int i = 0; i < chapterUIArray.Length; i++)
            {
                chapterUIArray[i].SetActive(false);
            }

            chapterUIArray[currentChapterID - 1].SetActive(true);
        }
        #endregion
    }
}
