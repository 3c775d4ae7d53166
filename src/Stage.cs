/*
 * Serializable stage entry held in ChaptersScriptable.chapterStages. ChaptersManager reads its
 * unlock and animation flags and shows stars for its objectives.
 */
using UnityEngine;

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
    /// <summary>
    /// SetStages reads this many entries of stageObjectives, so the count must not exceed that
    /// array's length.
    /// </summary>
    [Tooltip("Stage objectives to unlock next stage")]
    public int objectiveCount;
    public bool isStageAnimatinPlayed;
    public bool isStageCompleted;
    public int recomndedWeaponIndex;
    public int recomdedWeaponLevel;
    public Objective[] stageObjectives;
}
