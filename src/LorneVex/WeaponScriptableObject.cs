/*
 * Asset type, made from the LorneVex/Inventory/Weapons/Weapons menu, that stores a serialized
 * array of Weapon entries.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "Weapons_Asset", menuName = "LorneVex/Inventory/Weapons/Weapons")]
    public class WeaponScriptableObject : ScriptableObject
    {
        public Weapon[] weaponsArray;
    }
}
