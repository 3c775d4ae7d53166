/*
 * Fills one stage-objective row with the objective's title. Its image is white when achieved and
 * unAchievedObjectiveColor otherwise; only the achieved flag is read, not progress against the
 * target.
 */
using UnityEngine;
using LorneVex;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace LorneVex
{
    [DevClassHeader("Stage Objective Loader", true, "icon_v2", false, "")]
    public class StageObjectiveLoader : DevMonoBehaviour
    {
        [Header("----- Objective UI -----")]
        public TextMeshProUGUI objectiveHeadingText;
        public Image objectiveImage;
        public Color unAchievedObjectiveColor;

        public void UpdateObjectiveUI(Objective currentObjective)
        {
            objectiveHeadingText.text = currentObjective.objectiveName;
            if (currentObjective.objectiveAchieved)
            {
                objectiveImage.color = Color.white;
            }
            else
            {
                objectiveImage.color = unAchievedObjectiveColor;
            }
        }
    }
}
