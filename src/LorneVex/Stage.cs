/*
 * Serializable stage record: a name, an ID matched by lookups, a description, and an unlocked flag
 * that StoryManager uses to enable the stage button. It also holds a survived flag shown by
 * StageManager, an objective count and the stage's objectives.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    public class Stage 
    {
        [Tooltip("Name of Stage")]
        public string stageName;

        [Tooltip("ID of Stage")]
        public int stageID;

        [Tooltip("Description of Stage")]
        public string stageDescription;

        [Tooltip("Stage locking state (True it if objectives are completed)")]
        public bool stageUnlocked;

        [Tooltip("Stage completion status")]
        public bool survived;

        [Tooltip("Stage objectives to unlock next stage")]
        public int objectiveCount;

        public Objective[] stageObjectives;
    }
}
