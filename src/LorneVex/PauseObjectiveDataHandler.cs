/*
 * Fills one pause-menu objective row. Progress comes from ObjectiveUpdaterManager's live count for
 * the objective's type, not the stored objectiveProgress, and is shown as a fraction such as
 * "3/10". The icon is looked up by type through GameDataManager, so both singletons must exist.
 */
using UnityEngine;
using LorneVex;
using TMPro;
using UnityEngine.UI;

namespace LorneVex
{
    [DevClassHeader("Pause Objective Data", true, "icon_v2", false, "")]
    public class PauseObjectiveDataHandler : DevMonoBehaviour
    {
        [Header("----- Objective UI -----")]
        public TextMeshProUGUI objectiveNameText;
        public TextMeshProUGUI objectiveStatsText;
        public Image objectiveImage;

        public void UpdateObjectiveUI(Objective currentObjective)
        {
            objectiveNameText.text = currentObjective.objectiveName;
            objectiveStatsText.text = ObjectiveUpdaterManager.instance.GetCurrentProgress(currentObjective.objectiveType) + "/" + currentObjective.objectiveTarget;
            objectiveImage.sprite = GameDataManager.instance.GetObjectiveIcon(currentObjective.objectiveType);
        }
    }
}
