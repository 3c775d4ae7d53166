using UnityEngine;

namespace LorneVex
{
    /// <summary>
    /// Weapon Boosts <ScriptableObject> is used to Store weapon boosts Data
    /// </summary>

    [CreateAssetMenu(fileName = "Boosts_Asset", menuName = "LorneVex/Inventory/Boosts/Boosts")]
    [System.Serializable]
    public class BoostsScriptableObject : ScriptableObject
    {
        /// <summary>
        /// Static boost data, matched to its UI entries by ID.
        /// </summary>
        public Boost[] boostsArray;
    }
}
