/*
 * Counts kills during a level and folds them into the current chapter's and stage's objectives
 * when the level ends. On enable it subscribes to the weapon-kill, level-complete and level-fail
 * events, and looks up the playing chapter and stage from saved preferences. Each kill raises the
 * total, and minigun and rocket launcher kills also raise their own counters. At level end,
 * chapter objectives add the counters to their stored progress. On completion, stage objectives
 * are overwritten with the counters, and each newly met one raises a tally that can unlock the
 * next stage. GetCurrentProgress reads the live counters for the stage's kill objectives.
 */
using System;
using LorneVex;

namespace LorneVex
{
    [DevClassHeaderAttribute("Objective Updater", true, "icon_v2", false, "")]
    public class ObjectiveUpdaterManager : DevMonoBehaviour
    {
        #region Main

        public static ObjectiveUpdaterManager instance;

        /// <summary>
        /// Per-level counters fed by UpdateWeaponKills. At level end they are added into chapter
        /// objectives and copied into stage objectives.
        /// </summary>
        public int totalKillsCounter;
        public int lizardModeKillsCounter;
        public int droneModeKillsCounter;
        public int miniGunKillsCounter;
        public int rocketKillsCounter;

        /// <summary>
        /// Null when the saved chapter ID has no match, in which case currentStage is null as well.
        /// </summary>
        public Chapter currentChapter;
        private Stage currentStage;

        private void OnEnable()
        {
            EventHandler.OnWeaponKill.AddListener(UpdateWeaponKills);
            EventHandler.OnLevelComplete.AddListener(UpdateChapterObjective);
            EventHandler.OnLevelComplete.AddListener(UpdateStageObjective);
            EventHandler.OnLevelFail.AddListener(UpdateChapterObjective);
            // The lookup runs on every enable, so GameDataManager.instance must already exist, and
            // re-enabling picks up a changed chapter or stage.
            currentChapter = GameDataManager.instance.GetChapterByID(PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);
            currentStage = currentChapter == null ? null : GameDataManager.instance.GetStageByChapterID(currentChapter.chapterID, PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
        }

        private void OnDisable()
        {
            // Removes the same four listeners added in OnEnable, so a disabled manager no longer
            // reacts to kills or level end.
            EventHandler.OnWeaponKill.RemoveListener(UpdateWeaponKills);
            EventHandler.OnLevelFail.RemoveListener(UpdateChapterObjective);
            EventHandler.OnLevelComplete.RemoveListener(UpdateChapterObjective);
            EventHandler.OnLevelComplete.RemoveListener(UpdateStageObjective);
        }

        private void Awake()
        {
            MakeSingleton();
        }

        private void MakeSingleton()
        {
            if (instance == null)
                instance = this;
            else if (instance != this)
                Destroy(gameObject);
            name = "[MANAGER]- OBJECTIVE_UPDATE_MANAGER";
        }

        #endregion

        /// <summary>
        /// Weapon types other than MiniGun and RocketLauncher count only toward the total. For
        /// example, three minigun kills and one other kill give miniGunKillsCounter 3 and
        /// totalKillsCounter 4.
        /// </summary>
        private void UpdateWeaponKills(eWeaponTypes weaponType)
        {
            if (weaponType == eWeaponTypes.MiniGun)
            {
                miniGunKillsCounter++;
            }
            else if (weaponType == eWeaponTypes.RocketLauncher)
            {
                rocketKillsCounter++;
            }

            UpdateTotalKills();
            UpdatePlayerModeKills();
        }

        private void UpdatePlayerModeKills()
        {
        }

        private void UpdateTotalKills()
        {
            totalKillsCounter++;
        }

        /// <summary>
        /// Adds the counters to stored progress, so chapter objectives accumulate across levels,
        /// including failed runs since this also listens to OnLevelFail. Once set,
        /// objectiveAchieved is not cleared here. Example: progress 40, target 50, 12 total kills
        /// gives 52 and marks it achieved. Minigun and rocket objectives are not handled at chapter
        /// level, and currentChapter must not be null.
        /// </summary>
        private void UpdateChapterObjective()
        {
            foreach (Objective currentObjective in currentChapter.chapterObjectives)
            {
                if (currentObjective.objectiveType == ObjectiveType.TotalKills)
                {
                    currentObjective.objectiveProgress += totalKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        currentObjective.objectiveAchieved = true;
                    }
                }
                else if (currentObjective.objectiveType == ObjectiveType.DroneKills)
                {
                    currentObjective.objectiveProgress += droneModeKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        currentObjective.objectiveAchieved = true;
                    }
                }
                else if (currentObjective.objectiveType == ObjectiveType.LizardKills)
                {
                    currentObjective.objectiveProgress += lizardModeKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        currentObjective.objectiveAchieved = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 1, so two newly achieved stage objectives bring it to 3 and pass the
        /// greater-than-2 check in CheckObjectiveAchievement. It keeps its value for the life of
        /// the component.
        /// </summary>
        private int objectiveAchived = 1;

        /// <summary>
        /// Runs only on level completion and assigns the counters rather than adding them, so stage
        /// progress reflects this run alone. TotalKills objectives are not handled at stage level.
        /// </summary>
        private void UpdateStageObjective()
        {
            foreach (Objective currentObjective in currentStage.stageObjectives)
            {
                if (currentObjective.objectiveType == ObjectiveType.DroneKills)
                {
                    currentObjective.objectiveProgress = droneModeKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        objectiveAchived++;
                        currentObjective.objectiveAchieved = true;
                    }
                }
                else if (currentObjective.objectiveType == ObjectiveType.LizardKills)
                {
                    currentObjective.objectiveProgress = lizardModeKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        objectiveAchived++;
                        currentObjective.objectiveAchieved = true;
                    }
                }
                else if (currentObjective.objectiveType == ObjectiveType.MiniGunKills)
                {
                    currentObjective.objectiveProgress = miniGunKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        objectiveAchived++;
                        currentObjective.objectiveAchieved = true;
                    }
                }
                else if (currentObjective.objectiveType == ObjectiveType.RocketLauncherKills)
                {
                    currentObjective.objectiveProgress = rocketKillsCounter;
                    if (currentObjective.objectiveProgress >= currentObjective.objectiveTarget &&
                        !currentObjective.objectiveAchieved)
                    {
                        objectiveAchived++;
                        currentObjective.objectiveAchieved = true;
                    }
                }
            }

            CheckObjectiveAchievement();
        }

        /// <summary>
        /// Returns the counter of the stage objective of this type when it is one of the four kill
        /// types, or 0 otherwise.
        /// </summary>
        public int GetCurrentProgress(ObjectiveType objectiveType)
        {
            // Returns on the first entry of the requested type that is one of the four kill types.
            // A matching entry of another type, such as TotalKills, falls through and gives 0.
            for (int i = 0; i < currentStage.stageObjectives.Length; i++)
            {
                if (currentStage.stageObjectives[i].objectiveType != objectiveType)
                    continue;
                if (currentStage.stageObjectives[i].objectiveType == ObjectiveType.DroneKills)
                {
                    return droneModeKillsCounter;
                }
                else if (currentStage.stageObjectives[i].objectiveType == ObjectiveType.LizardKills)
                {
                    return lizardModeKillsCounter;
                }
                else if (currentStage.stageObjectives[i].objectiveType == ObjectiveType.MiniGunKills)
                {
                    return miniGunKillsCounter;
                }
                else if (currentStage.stageObjectives[i].objectiveType == ObjectiveType.RocketLauncherKills)
                {
                    return rocketKillsCounter;
                }
            }

            return 0;
        }

        private void CheckObjectiveAchievement()
        {
            // CURRENT_PLAYING_STAGE is used as the index of the stage to unlock, bounded by the
            // stage count. For example, with 5 stages and stage 2 playing, chapterStages[2] is
            // unlocked; with stage 5 playing, nothing here changes.
            if (objectiveAchived > 2 && PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE < currentChapter.chapterStages.Length)
            {
                currentChapter.chapterStages[PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE].stageUnlocked = true;
            }

            // Runs whatever the tally, so finishing the last stage can open the next chapter even
            // when too few objectives were met.
            UnLockNextChapter();
        }

        private void UnLockNextChapter()
        {
            // Fires when the playing stage equals the stage count, and unlocks the first stage of
            // the chapter whose ID is one higher.
            if (PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE == currentChapter.chapterStages.Length)
            {
                GameDataManager.instance.UnlockChapterFirstStage(currentChapter.chapterID + 1);
            }
        }
    }
}
