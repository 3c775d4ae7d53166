/*
 * Editor-created asset listing icon entries; GameDataManager.GetObjectiveIcon returns the sprite
 * of the first entry whose type matches.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "Objective_Icon_Asset", menuName = "LorneVex/Game/Objective Icon Asset")]
    public class ObjectiveIconScriptableObject : ScriptableObject
    {
        public ObjectiveIcon[] objectiveIconArray;
    }
}
