/*
 * Asset describing one chapter: its name, index, banner objectives and stages, which unlock code
 * changes at runtime.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="Chapter Name",menuName ="Create Chapter",order =4)]
public class ChaptersScriptable : ScriptableObject
{
    public string chapterName;
    public int chapterIndex;
    // count of chapter objectives, useally 3 for now..
    public int chapterObjectiveCount;
    public bool isChpaterUnlocked;

    public Objective[] chapterObjectives;
    public Stage[] chapterStages;
}
