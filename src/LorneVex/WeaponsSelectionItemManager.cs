/*
 * Card in the weapon selection list that shows one weapon's image, level, name and parts progress,
 * and forwards taps to WeaponsSelectionViewManager.SelectWeapon. LoadWeaponAttibutes stores the ID
 * and pulls the weapon, its current level and its UI data from WeaponsInventoryManager. OnEnable
 * reloads from the stored ID, so the card picks up changes made while it was hidden.
 */
using System;
using System.Linq;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    [DevClassHeader("Weapons Selection Item Manager")]
    public class WeaponsSelectionItemManager : DevMonoBehaviour
    {
        public Image weaponImage, weaponPartsProgressImage;
        public TextMeshProUGUI weaponNameText, weaponLevelText;

        [HideInInspector]
        public Weapon weapon;
        [HideInInspector]
        public WeaponsUI weaponUI;
        [HideInInspector]
        public WeaponLevel weaponLevel;
        /// <summary>
        /// A value of 0 means no weapon has been assigned yet, and LoadWeaponChanges then skips
        /// loading.
        /// </summary>
        [HideInInspector]
        public int weaponID;

        private void OnEnable()
        {
            LoadWeaponChanges();
        }


        /// <summary>
        /// Virtual so that the preview subclass can turn the reload off.
        /// </summary>
        public virtual void LoadWeaponChanges()
        {
            if(weaponID != 0)
            {
                LoadWeaponAttibutes(weaponID);
            }
        }


        public void LoadWeaponData()
        {
            weaponImage.sprite = weaponUI.weaponImage;
            weaponLevelText.text = "LVL " + weapon.currentLevelNo;
            weaponNameText.text = weapon.weaponName;
            // Set directly, with no tween. The parts counts are converted to double first, so 3 of
            // 10 gives 0.3.
            weaponPartsProgressImage.fillAmount = (float)GetWeaponPartsProgress();
            
        }

        double GetWeaponPartsProgress()
        {
            return Convert.ToDouble(weaponLevel.currentParts) / weaponLevel.partsRequired;
        }

        public void LoadWeaponAttibutes(int wID)
        {
            weaponID = wID;

            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            weaponLevel = (from level in weapon.weaponLevelsArray where level.levelNo == weapon.currentLevelNo select level).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetWeaponUI(weaponID);

            LoadWeaponData();
        }

        public void SelectWeapon()
        {
            WeaponsSelectionViewManager.instance.SelectWeapon(weaponID);

            // The selection still goes through when no SoundManager exists; only the click sound
            // is skipped.
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
        }
        
        public int GetWeaponID() { return weaponID; }
    }
}
