/*
 * Serializable objective entry stored in ChaptersScriptable and Stage arrays. ChaptersManager uses
 * objectiveTarget and objectiveProgress as a slider's maximum and value, and uses
 * objectiveAchieved to show a stage star.
 */
using UnityEngine;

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
    [Tooltip("Weapon Type Index")]
    public int weaponIndex;
    [Tooltip("Objective Sprite")]
    public Sprite objectiveSprite;
}
