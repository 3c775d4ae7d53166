/*
 * Stage details panel. Whenever it is enabled, it reads the chapter and stage IDs that
 * StoryManager.OpenChapterStage stored in PrefsHandler and resolves them through GameDataManager.
 * It writes the stage name, chapter number, description and stage number into the UI, and tints
 * the survival icon by the stage's survived flag. It then rebuilds the objective list with one
 * StageObjectiveLoader row per stage objective.
 */
using UnityEngine;
using LorneVex;
using UnityEngine.UI;
using System.Linq;
using TMPro;
using DG.Tweening;

namespace LorneVex
{
    [DevClassHeader("Stage Manager", true, "icon_v2", false, "")]
    public class StageManager : DevMonoBehaviour
    {
        [DevEditorToolbar("Objectives UI")]

        [Header("----- Stage UI -----")]
        public Text chapterNoText;
        public Text stageNameText;
        public Text stageDiscriptionText;
        public TextMeshProUGUI stageNoText;
        public Text survivalHeadingText;
        public Image survialImage;
        public Color unAchievedObjectiveColor;

        [Header("----- Stage Objectives -----")]
        public GameObject objectivePrefab;
        public GameObject objectiveContentPanel;

        Chapter currentChapter;
        Stage currentStage;
        /// <summary>
        /// These defaults of 1 are replaced by the PrefsHandler values in LoadStageData before they
        /// are used.
        /// </summary>
        int currentChapterID = 1;
        int currentStageID = 1;
        #region //Initialization

        private void OnEnable()
        {
            LoadStageData();
        }

        void LoadStageData()
        {
            currentChapterID = PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER;
            currentStageID = PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE;
            currentChapter = GameDataManager.instance.GetChapterByID(currentChapterID);
            // The stored stage ID must exist in this chapter; PopulateStageFields reads
            // currentStage without a null check.
            currentStage = currentChapter.chapterStages.Where((stage) => stage.stageID == currentStageID).FirstOrDefault();
            PopulateStageFields();
        }

        void PopulateStageFields()
        {
            stageNameText.text = currentStage.stageName;
            chapterNoText.text = "Chapter " + currentChapter.chapterID;
            stageDiscriptionText.text = currentStage.stageDescription;
            // Shows the stored stage ID, not the stage's position in the array.
            stageNoText.text = currentStageID.ToString();
            survivalHeadingText.text = "Survive";

            // White marks a survived stage; otherwise the Inspector-set unachieved colour is used.
            if (currentStage.survived)
            {
                survialImage.color = Color.white;
            }
            else
            {
                survialImage.color = unAchievedObjectiveColor;
            }

            // Existing rows are destroyed before rebuilding, so each enable shows exactly one row
            // per objective.
            DevExtensions.DestroyAllChilds(objectiveContentPanel.transform);
            for (int i = 0; i < currentStage.stageObjectives.Length; i++)
            {
                InstantiateNewObjectiveUI(currentStage.stageObjectives[i]);
            }
        }

        void InstantiateNewObjectiveUI(Objective objective)
        {
            GameObject newObjective;
            newObjective = Instantiate(objectivePrefab);
            newObjective.transform.SetParent(objectiveContentPanel.transform);
            DevExtensions.ResetLocalScaleAndPosition(newObjective.transform);
            newObjective.GetComponent<StageObjectiveLoader>().UpdateObjectiveUI(objective);
        }
        #endregion
    }
}
