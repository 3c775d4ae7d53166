/*
 * Editor-created asset holding the initial chapter array, which GameDataManager writes to the save
 * store on first launch.
 */
using UnityEngine;
using LorneVex;

namespace LorneVex
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "Chapter_Asset", menuName = "LorneVex/Game/Chapter Asset")]

    public class ChapterScriptableObject : ScriptableObject
    {
        public Chapter[] chaptersArray;
    }
}
