/*
 * Rebuilds the pause menu's objective list each time the panel is enabled. It reads the current
 * chapter and stage IDs from PrefsHandler, resolves them through GameDataManager, clears the
 * content panel and creates one PauseObjectiveDataHandler row per stage objective. Because
 * OnEnable reads GameDataManager.instance, that manager must already be awake, and the stored IDs
 * must match an existing chapter and stage.
 */
using UnityEngine;
using LorneVex;
using System.Linq;
using DG.Tweening;

namespace LorneVex
{
    [DevClassHeader("Pause Objective Manager", true, "icon_v2", false, "")]
    public class PauseObjectiveManager : DevMonoBehaviour
    {
        [DevEditorToolbar("UI")]

        [Header("----- Chapter Objectives -----")]
        public GameObject objectivePrefab;
        public GameObject objectiveContentPanel;

        Chapter currentChapter;
        Stage currentStage;
        //Singleton
        public static PauseObjectiveManager instance;

        #region //Initialization

        /// <summary>
        /// Running on every enable, not once in Start, lets each opening of the pause panel show
        /// up-to-date progress.
        /// </summary>
        private void OnEnable()
        {
            currentChapter = GameDataManager.instance.GetChapterByID(PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);
            // The stage is matched by its stored ID, not by its position in the array.
            currentStage = currentChapter.chapterStages.Where((stage) => stage.stageID == PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE).FirstOrDefault();
            UpdateObjectiveUI();
        }

        void Awake()
        {
            MakeSingleton();
        }

        /// <summary>
        /// The first instance keeps the static slot; any later duplicate destroys its GameObject.
        /// </summary>
        void MakeSingleton()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        #endregion

        #region //Objective Handling

        void UpdateObjectiveUI()
        {
            // Old rows are cleared first so reopening the panel does not stack duplicates.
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
            newObjective.GetComponent<PauseObjectiveDataHandler>().UpdateObjectiveUI(objective);
        }
        #endregion
    }
}
