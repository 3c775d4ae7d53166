/*
 * Serializable objective record: a title, a type used to find its icon and live progress, an
 * integer target, stored progress, and an achieved flag that the stage UI colours by.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    public class Objective 
    {
        [Tooltip("Title of Objective")]
        public string objectiveName;

        [Tooltip("Type of Objective")]
        public ObjectiveType objectiveType;

        [Tooltip("Objective Target")]
        public int objectiveTarget;

        [Tooltip("Current Objective Progress")]
        public int objectiveProgress;

        [Tooltip("Objective Achievement state (True it if objective is completed)")]
        public bool objectiveAchieved;
    }
}
