using UnityEngine;

namespace LorneVex
{
    /// <summary>
    /// Weapon Boosts UI <ScriptableObject> is used to Store weapon boosts UI Data
    /// </summary>

    [CreateAssetMenu(fileName = "BoostsUI_Asset", menuName = "LorneVex/Inventory/Boosts/Boosts UI")]
    [System.Serializable]
    public class BoostsUIScriptableObject : ScriptableObject
    {
        /// <summary>
        /// Sprites for boosts, looked up by boost ID.
        /// </summary>
        public BoostUI[] boostsUIArray;
    }
}
