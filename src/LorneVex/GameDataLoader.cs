/*
 * Inspector references to the chapter asset and the objective icon asset; GameDataManager inherits
 * both.
 */
using UnityEngine;
using LorneVex;

namespace LorneVex
{
    [DevClassHeader("Game Data Loader", true, "icon_v2", false, "")]
    public class GameDataLoader : DevMonoBehaviour
    {
        [DevEditorToolbar("Assets")]
        public ChapterScriptableObject chapterObjectives;

        public ObjectiveIconScriptableObject objectiveIcons;
    }
}
