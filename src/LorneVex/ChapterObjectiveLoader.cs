/*
 * Fills one chapter-objective UI row from an Objective: its title, how many units remain, and a
 * progress bar that DOTween fills over half a second.
 */
using System;
using UnityEngine;
using LorneVex;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace LorneVex
{
    [DevClassHeader("Chapters Objective Loader", true, "icon_v2", false, "")]
    public class ChapterObjectiveLoader : DevMonoBehaviour
    {
        [Header("----- Objective UI -----")]
        public TextMeshProUGUI objectiveHeadingText;
        public TextMeshProUGUI objectiveProgressText;
        public Image objectiveProgressBar;

        public void UpdateObjectiveUI(Objective currentObjective)
        {
            objectiveHeadingText.text = currentObjective.objectiveName;
            // For example, target 10 with progress 3 shows "7 to go"; once progress reaches or
            // passes the target, the text component is disabled instead of updated.
            if(currentObjective.objectiveProgress < currentObjective.objectiveTarget)
            {
                objectiveProgressText.text = (currentObjective.objectiveTarget - currentObjective.objectiveProgress).ToString() + " to go";
            }
            else
            {
                objectiveProgressText.enabled = false;
            }
            // Converting to double first avoids integer division, so 3 / 10 gives a fill of 0.3
            // rather than 0.
            objectiveProgressBar.DOFillAmount(Convert.ToSingle(Convert.ToDouble(currentObjective.objectiveProgress) / currentObjective.objectiveTarget), 0.5f);
        }
    }
}
