/*
 * Asset type, made from the LorneVex/Inventory/Weapons/WeaponsUI menu, that stores a serialized
 * array of WeaponsUI entries.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "WeaponsUI_Asset", menuName = "LorneVex/Inventory/Weapons/WeaponsUI")]
    public class WeaponsUIScriptableObject : ScriptableObject
    {
        public WeaponsUI[] weaponsUIArray;
    }
}
