/*
 * Persistent singleton that owns the runtime chapter array. On Awake it seeds the save store from
 * the chapter asset once, guarded by a PlayerPrefs flag, and then always loads the array back from
 * the store. Changes made to that array reach storage only when UpdateChaptersDataToDatabase is
 * called. Chapter and stage lookups match by ID and return the first match.
 */
using UnityEngine;
using LorneVex;
using System.Linq;

namespace LorneVex
{
    [DevClassHeader("Game Data Manager", true, "icon_v2", false, "")]
    public class GameDataManager : GameDataLoader
    {
        [DevEditorToolbar("Chapters")]
        public Chapter[] chaptersArray;

        //Singleton
        public static GameDataManager instance;

        string CHAPTERS_ADDED = "ChapterAdded";
        string CHAPTERS = "Chapters";

        private void Awake()
        {
            MakeSingleton();
            LoadGameData();
        }

        /// <summary>
        /// Detaches to the scene root before DontDestroyOnLoad, because Unity keeps only root
        /// objects across scene loads.
        /// </summary>
        void MakeSingleton()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }

            transform.parent = null;
            DontDestroyOnLoad(gameObject);
            gameObject.name = "[MANAGER]- GAME_DATA_MANAGER";
        }

        public void LoadGameData()
        {
            // A flag of 0 means the store has never been seeded; it is set to 1 right after, so
            // later launches load saved progress instead of overwriting it with the asset.
            if (PlayerPrefs.GetInt(this.CHAPTERS_ADDED, 0) == 0)
            {
                SaveInitialChaptersDataToDatabase();
                PlayerPrefs.SetInt(this.CHAPTERS_ADDED, 1);
            }

            LoadChapterFromDatabse();
        }

        void SaveInitialChaptersDataToDatabase()
        {
            BayatGames.SaveGamePro.SaveGame.Save(CHAPTERS, chapterObjectives.chaptersArray);
        }

        void LoadChapterFromDatabse()
        {
            chaptersArray = BayatGames.SaveGamePro.SaveGame.Load<Chapter[]>(CHAPTERS);
        }

        public void UpdateChaptersDataToDatabase()
        {
            BayatGames.SaveGamePro.SaveGame.Save(CHAPTERS, chaptersArray);
        }

        public Chapter GetChapterByID(int chapterID)
        {
            // Returns null when no chapter has the ID.
            return chaptersArray.Where((chapter) => chapter.chapterID == chapterID).FirstOrDefault();
        }

        public Stage GetStageByChapterID(int chapterID,int stageID)
        {
            Chapter foundChapter = chaptersArray.Where((chapter) => chapter.chapterID == chapterID).FirstOrDefault();

            // Expects the chapter ID to exist; if only the stage ID is missing, the result is
            // null.
            return foundChapter.chapterStages.Where((stage) => stage.stageID == stageID).FirstOrDefault();
        }

        public int GetTotalChaptersCount()
        {
            return chaptersArray.Length;
        }

        public bool IsChapterStageCompleted(int chapterID,int stageID)
        {
            // Needs both IDs to resolve to a stage, since .survived is read from the result.
            return GetStageByChapterID(chapterID, stageID).survived;
        }

        public void UnlockChapterFirstStage(int chapterID)
        {
            Chapter newChapter = null;
            // The count check assumes chapter IDs start at 1; the ID lookup still picks the
            // chapter. "First stage" means element 0 of the stage array, not stage ID 1.
            if (chapterID <= chaptersArray.Length)
            {
                newChapter = GetChapterByID(chapterID);

                if (newChapter != null)
                {
                    newChapter.chapterStages[0].stageUnlocked = true;
                }
            }
        }

        public Sprite GetObjectiveIcon(ObjectiveType objectiveType)
        {
            // Uses the first icon entry whose type matches; the asset needs an entry for every
            // type requested.
            return objectiveIcons.objectiveIconArray.Where((objective) => objective.objectiveType == objectiveType).FirstOrDefault().objectiveImage;
        }
    }
}
