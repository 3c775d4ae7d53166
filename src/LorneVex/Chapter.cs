/*
 * Serializable chapter record: a name, an ID that GameDataManager lookups match on, a completion
 * flag, and the chapter's objectives and stages.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    public class Chapter 
    {
        [Tooltip("Name of Chapter")]
        public string chapterName;

        [Tooltip("ID of Chapter (Assign Unique ID's to each chapter)")]
        public int chapterID;

        [Tooltip("Chapter current state (True it when all stages are completed)")]
        public bool chapterCompleted;

        public Objective[] chapterObjectives;
        public Stage[] chapterStages;
    }
}
