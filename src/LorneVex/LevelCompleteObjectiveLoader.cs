/*
 * Fills in the results screen for the chapter and stage being played. Start looks both up from the
 * IDs in PrefsHandler, then UpdateObjectiveUI marks the stage survived, scores each objective and
 * saves. Each objective's coin reward is read from the number already shown in its coins label, so
 * those labels act as the reward amounts. A missed objective has its label set to 0 and adds
 * nothing. The summed totalReward is paid once as silver and displayed, and the chapter data is
 * then written back through GameDataManager.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

namespace LorneVex
{
	[DevClassHeader( "Pause Objective Loader",true,"icon_v2", false, "")]
	public class LevelCompleteObjectiveLoader : DevMonoBehaviour 
	{
		#region PROPERTIES	
		public Chapter currentChapter;
        public Stage currentStage;

        public TextMeshProUGUI levelCoinsText;
        public TextMeshProUGUI chapterNoText;
        public TextMeshProUGUI stageNoText;

        [Header("----- Objective 1 -----")]
        public TextMeshProUGUI objective01CoinsText;
        

        [Header("----- Objective 2 -----")]
        public TextMeshProUGUI objective02ProgressText;
        public TextMeshProUGUI objective02CoinsText;
        public Image objective02ProgressImage;

        [Header("----- Objective 3 -----")]
        public TextMeshProUGUI objective03ProgressText;
        public TextMeshProUGUI objective03CoinsText;
        public Image objective03ProgressImage;

        [Header("----- Objective 4 -----")]
        public TextMeshProUGUI objective04ProgressText;
        public TextMeshProUGUI objective04CoinsText;
        public Image objective04ProgressImage;

        [Header("----- Objective 5 -----")]
        public TextMeshProUGUI objective05ProgressText;
        public TextMeshProUGUI objective05CoinsText;
        public Image objective05ProgressImage;
        

        int totalReward = 0;   




        #endregion

        #region UNITY_CALLS	
        void Start()
        {
            currentChapter = GameDataManager.instance.GetChapterByID(PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER);
            // FirstOrDefault gives null when no stage in the chapter has the current stage ID.
            currentStage = currentChapter.chapterStages.Where(stage => stage.stageID == PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE).FirstOrDefault();

            UpdateObjectiveUI();
        }
        #endregion

        /// <summary>
        /// Survival always pays. The other four panels change only for objective types the stage
        /// lists, so panels for absent types keep their inspector values. A type listed twice is
        /// scored and paid twice.
        /// </summary>
        void UpdateObjectiveUI()
        {           
                      

            ShowSurvivalObjective();             
            

            foreach (Objective objective in currentStage.stageObjectives)
            {
                if (objective.objectiveType == ObjectiveType.LizardKills)
                {
                    ShowLizardObjective(objective);
                }
                else if (objective.objectiveType == ObjectiveType.DroneKills)
                {
                    ShowDroneObjective(objective);
                }
                else if (objective.objectiveType == ObjectiveType.MiniGunKills)
                {
                  ShowMiniGunObjective(objective);           
                }
                else if (objective.objectiveType == ObjectiveType.RocketLauncherKills)
                {
                    ShowRocketObjective(objective);
                }
            }

            ShowTotalReward();

            GameDataManager.instance.UpdateChaptersDataToDatabase();
            
        }

        /// <summary>
        /// Fraction of the target reached: 3 of 5 gives 0.6, while 7 of 5 gives 1.4, which the
        /// image fill clamps to full. The division is in double, so a target of 0 yields infinity
        /// or NaN instead of throwing.
        /// </summary>
        private double GetProgressValue(int currentValue,int targetValue)
        {
            return Convert.ToDouble(currentValue) / targetValue;
        }
        private void ShowSurvivalObjective()
        {
            currentStage.survived = true;
            // Convert.ToInt32 throws a FormatException if the label text is not a whole number.
            totalReward += Convert.ToInt32(objective01CoinsText.text);
        }
        private void ShowLizardObjective(Objective stageObjective)
        {
            // Animates the bar to the fraction over 0.75 seconds instead of setting it at once.
            objective02ProgressImage.DOFillAmount((float)GetProgressValue(ObjectiveUpdaterManager.instance.lizardModeKillsCounter, stageObjective.objectiveTarget), 0.75f);
            objective02ProgressText.text =ObjectiveUpdaterManager.instance.lizardModeKillsCounter+"/"+stageObjective.objectiveTarget;

            // Reaching the target exactly counts as met, so 5 of 5 pays.
            if (ObjectiveUpdaterManager.instance.lizardModeKillsCounter >= stageObjective.objectiveTarget)
            {             
                totalReward += Convert.ToInt32(objective02CoinsText.text);
            }
            else
            {
            objective02CoinsText.text="0";
            }
        }
        private void ShowDroneObjective(Objective stageObjective)
        {
            objective03ProgressImage.DOFillAmount((float)GetProgressValue(ObjectiveUpdaterManager.instance.droneModeKillsCounter, stageObjective.objectiveTarget), 0.75f);
            objective03ProgressText.text = ObjectiveUpdaterManager.instance.droneModeKillsCounter + "/" + stageObjective.objectiveTarget;

            if (ObjectiveUpdaterManager.instance.droneModeKillsCounter >= stageObjective.objectiveTarget)
            {
                totalReward += Convert.ToInt32(objective03CoinsText.text);
            }
            else
            {
                objective03CoinsText.text = "0";
            }
        }
        private void ShowMiniGunObjective(Objective stageObjective)
        {
            objective04ProgressImage.DOFillAmount((float)GetProgressValue(ObjectiveUpdaterManager.instance.miniGunKillsCounter, stageObjective.objectiveTarget), 0.75f);
            objective04ProgressText.text = ObjectiveUpdaterManager.instance.miniGunKillsCounter + "/" + stageObjective.objectiveTarget;

            if (ObjectiveUpdaterManager.instance.miniGunKillsCounter >= stageObjective.objectiveTarget)
            {
                totalReward += Convert.ToInt32(objective04CoinsText.text);
            }
            else
            {
                objective04CoinsText.text = "0";
            }
        }
        private void ShowRocketObjective(Objective stageObjective)
        {
            objective05ProgressImage.DOFillAmount((float)GetProgressValue(ObjectiveUpdaterManager.instance.rocketKillsCounter, stageObjective.objectiveTarget), 0.75f);
            objective05ProgressText.text = ObjectiveUpdaterManager.instance.rocketKillsCounter + "/" + stageObjective.objectiveTarget;

            if (ObjectiveUpdaterManager.instance.rocketKillsCounter >= stageObjective.objectiveTarget)
            {
                totalReward += Convert.ToInt32(objective05CoinsText.text);
            }
            else
            {
                objective05CoinsText.text = "0";
            }
        }

        /// <summary>
        /// For example, a survival label of 100 plus a met objective showing 50 adds 150 silver in
        /// a single call.
        /// </summary>
        private void ShowTotalReward()
        {
            VirtualCurrencyManager.instance.AddSilverCurrency(totalReward);
            levelCoinsText.text = totalReward.ToString();
            chapterNoText.text = "Chapter "+ currentChapter.chapterID;
            stageNoText.text = "Stage " + currentStage.stageID;
        }
    }
}
