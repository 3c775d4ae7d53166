/*
 * Holds one weapon's fixed data, such as its name, ID, unlock chapter and stat maxima, together
 * with its changing state: current level, kill count, rank and whether it is built. The detail
 * panel finds the entry in weaponLevelsArray whose levelNo equals currentLevelNo, and divides that
 * level's stats by the max fields here to size its bars.
 */
using LorneVex;
using UnityEngine;

namespace LorneVex
{
    /// <summary>
    /// Weapons <Serialized> Class is used to Store Player Weapons Static and Dyanmic Data 
    /// </summary>
    [System.Serializable]
    public class Weapon
    {
        [Tooltip("Assign Weapon Name")]
        public string weaponName;
        [Tooltip("Assign Unique ID's to each Weapon")]
        public int ID;
        [Tooltip("Chapter in which weapon will be unlock")]
        public int chapterNo;
        /// <summary>
        /// The detail panel treats a value equal to the length of weaponLevelsArray as the top
        /// level.
        /// </summary>
        [Tooltip("Weapon upgradation level")]
        public int currentLevelNo;
        /// <summary>
        /// Used as the denominator of the fire-rate bar, so it should be non-zero.
        /// </summary>
        [Tooltip("Max Bullet Fire Rate")]
        public float maxBulletFireRate;
        [Tooltip("Max Bullet Damage Value")]
        public float maxBulletDamage;
        [Tooltip("Max Weapon Reloading Time")]
        public float maxWeaponReloadingTime;
        [Tooltip("Max Weapon Magazine Size")]
        public int maxWeaponMagazineSize;
        [Tooltip("Total Gun Kills")]
        public int gunKillCount;
        public WeaponRank weaponRank;
        public WeaponRankParts[] weaponRankAddonIndexArray;
        public WeaponLevel[] weaponLevelsArray;
        /// <summary>
        /// False makes the detail panel show the blueprint, dashes and, once enough parts are
        /// collected, only the build button.
        /// </summary>
        public bool isBuild;
    }
}
