using System.Linq;
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    public class WeaponRankParts
    {
        public string weaponRankName;
        /// <summary>
        /// Addon indexes for this rank.
        /// </summary>
        public int[] addonIndexs;
    }

    /// <summary>
    /// Weapon Level Data Structure
    /// </summary>
    [System.Serializable]
    public class WeaponLevel
    {
        /// <summary>
        /// Matched against Weapon.currentLevelNo to find the active level.
        /// </summary>
        [Tooltip("Assign Unique ID's to each Weapon Level")]
        public int levelNo;

        [Tooltip("Weapon Upgrade Cost")]
        public int upgradeCost;

        [Tooltip("Weapon Parts Required to Upgrade")]
        public int partsRequired;

        /// <summary>
        /// Parts gathered toward this level; the detail panel compares this with partsRequired.
        /// </summary>
        [Tooltip("Available Parts in Inventory")]
        public int currentParts;

        [Tooltip("Bullet Fire Rate")]
        public float bulletFireRate;

        [Tooltip("Bullet Damage Value")]
        public float bulletDamage;

        [Tooltip("Weapon Reloading Time")]
        public float weaponReloadingTime;

        [Tooltip("Weapon Magazine Size")]
        public int weaponMagazineSize;

        [Tooltip("Enable CorosPonding addons")]
        public int[] addonsToActiveList;
    }

    /// <summary>
    /// Weapons UI <Serialized> Class is used to Store Weapons UI Data
    /// </summary>
    [System.Serializable]
    public class WeaponsUI
    {
        public eWeaponTypes weaponType;

        [Tooltip("Assign Inventory Weapon ID")]
        public int ID;

        [Tooltip("Assign Weapon Blueprint")]
        public Sprite weaponBluePrint;

        [Tooltip("Assign Weapon Image")]
        public Sprite weaponImage;

        [Tooltip("Assign Weapon Parts Image")]
        public Sprite weaponPartsImage;

    }

    /// <summary>
    /// Weapon Parts <Serialized> Class is used to Store Weapon Parts Data
    /// </summary>
    [System.Serializable]
    public class WeaponParts
    {
        [Tooltip("Assign Weapon ID to each Part")]
        public int ID;

        [Tooltip("Weapon Parts to Buy")]
        public int weaponPartsCount;

        [Tooltip("Weapon Parts Base Price")]
        public int weaponPartsBasePrice;

        [Tooltip("Weapon Parts Price Upgrade Factor")]
        public float weaponPartsUpgradeFactor;

        [Tooltip("Weapon Parts Base Price")]
        public int weaponPartsCurrentPrice;

        /// <summary>
        /// Draw weight in the range 0 to 1.
        /// </summary>
        [Tooltip("Probability of occurance")]
        [Range(0.00f, 1.00f)]
        public double weaponPartProbability;
    }

    /// <summary>
    /// an <Weapon Inventory Loader> that is used to hold all scriptable objects.
    /// </summary>
    [DevClassHeader("Weapons Inventory Loader", true, "icon_v2", false, "")]
    public class WeaponsDataHandler : DevMonoBehaviour
    {
        #region Serialize Field
        [DevEditorToolbar("Assets")]

        /// <summary>
        /// Weapons <ScriptableObject> Asset is Stored Here
        /// </summary>
        public WeaponScriptableObject weapons;

        /// <summary>
        /// Weapon Parts <ScriptableObject> Asset is Stored Here
        /// </summary>
        public WeaponPartsScriptableObject weaponParts;

        /// <summary>
        /// Weapon UI <ScriptableObject> Asset is Stored Here
        /// </summary>
        public WeaponsUIScriptableObject weaponsUI;

        /// <summary>
        /// Weapon Boosts <ScriptableObject> Asset is Stored Here
        /// </summary>
        public BoostsScriptableObject boosts;

        /// <summary>
        /// Weapon Boosts UI <ScriptableObject> Asset is Stored Here
        /// </summary>
        public BoostsUIScriptableObject boostsUI;

        #endregion Serialize Field

        public WeaponsUI GetWeaponUI(int weaponID)
        {
            // Returns null when no entry has the ID.
            return weaponsUI.weaponsUIArray.Where(weapon => weapon.ID == weaponID).FirstOrDefault();
        }

        public BoostUI GetBoostUI(int boostID)
        {
            // Returns null when no entry has the ID, and callers read its sprite without checking.
            return boostsUI.boostsUIArray.Where(boost => boost.ID == boostID).FirstOrDefault();
        }
    }
}
