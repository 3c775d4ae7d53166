/*
 * Fills a stage intro card from chapter data: stage and chapter names, a random lock-and-load
 * sprite, and one objective label per stageObjective slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageScript : MonoBehaviour
{
    public Text stageNameText, chapterNo, chapterName;

    public GameObject[] stageObjective;
    public Sprite[] lockandLoadSprites;
    public Image lockandLoadImage;
    
    public void SetStageData(int stageIndex, ChaptersScriptable chapterData)
    {
        stageNameText.text = chapterData.chapterStages[stageIndex].stageName;
        // chapterIndex is zero-based, so index 0 shows "Chapter 1".
        chapterNo.text = "Chapter " + ( chapterData.chapterIndex + 1);
        chapterName.text = chapterData.chapterName;
        lockandLoadImage.sprite = lockandLoadSprites[Random.Range(0, lockandLoadSprites.Length)];


        for (int i = 0; i < stageObjective.Length; i++)
        {
            // The stage needs at least as many objectives as there are slots.
            stageObjective[i].GetComponentInChildren<Text>().text = chapterData.chapterStages[stageIndex].stageObjectives[i].objectiveName;

        }
    }


}
