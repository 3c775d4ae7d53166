/*
 * Asset type, made from the LorneVex/Inventory/Weapons/WeaponParts menu, that stores a serialized
 * array of WeaponParts entries.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "WeaponParts_Asset", menuName = "LorneVex/Inventory/Weapons/WeaponParts")]
    public class WeaponPartsScriptableObject : ScriptableObject
    {
        public WeaponParts[] weaponPartsArray;
    }
}
