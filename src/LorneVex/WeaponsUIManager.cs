/*
 * Weapon card in the chapter grid. LoadWeaponAttibutes looks up the weapon, its current level and
 * its UI data by ID. LoadWeaponData then shows either the built image with its level or the
 * blueprint, plus a tweened parts bar. OnEnable reloads the stored ID, so the card reflects
 * upgrades made elsewhere. Tapping the card opens the detail panel for the same weapon.
 */
using System;
using System.Linq;
using LorneVex;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LorneVex
{
    [DevClassHeader("Weapons UI Manager")]
    public class WeaponsUIManager : DevMonoBehaviour
    {
        public Image weaponImage, weaponPartsProgressImage;
        public TextMeshProUGUI weaponNameText, weaponLevelText, weaponPartsText;
        

        Weapon weapon;
        WeaponsUI weaponUI;
        WeaponLevel weaponLevel;
        int currentWeaponID;

        private void OnEnable()
        {
            UpdateWeaponChanges();
        }
        public void UpdateWeaponChanges()
        {
            // A value of 0 means the card has not been given a weapon yet.
            if(currentWeaponID > 0)
            {
                LoadWeaponAttibutes(currentWeaponID);
            }
        }

        public void LoadWeaponAttibutes(int weaponID)
        {

            currentWeaponID = weaponID;
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            weaponLevel = (from level in weapon.weaponLevelsArray where level.levelNo == weapon.currentLevelNo select level).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetWeaponUI(weapon.ID);

            LoadWeaponData();

        }

        void LoadWeaponData()
        {
            // If no level's levelNo matches currentLevelNo, the card is left as it was.
            if (weaponLevel == null) { return; }

            if (weapon.isBuild)
            {
                weaponImage.sprite = weaponUI.weaponImage;
                weaponLevelText.text = "LVL " + weapon.currentLevelNo;
            }
            else
            {
                weaponImage.sprite = weaponUI.weaponBluePrint;
                weaponLevelText.text = string.Empty;
            }
            weaponNameText.text = weapon.weaponName;
            weaponPartsText.text = weaponLevel.currentParts + "/" + weaponLevel.partsRequired;
            weaponPartsProgressImage.DOFillAmount((float)GetWeaponPartsProgress(), .5f);
            
            // At the last level, the bar's parent is hidden and the parts text is overwritten with
            // "Max" after the normal values have been set.
            if(weapon.currentLevelNo == weapon.weaponLevelsArray.Length)
            {
                //Disable Probress Bar & Set Max Level text
                weaponPartsProgressImage.transform.parent.gameObject.SetActive(false);
                weaponPartsText.text = "Max";
            }
        }

        double GetWeaponPartsProgress()
        {
            // Converted to double so that partial progress is not cut to 0 by integer division.
            return Convert.ToDouble(weaponLevel.currentParts) / weaponLevel.partsRequired;
        }



        public void LoadWeaponDetails()
        {
            // Opens the panel first, then hands it this card's weapon ID.
            MainMenuManager.instance.OpenWeaponDetailPanel();
            WeaponsDetailUIManager.instance.LoadWeaponAttibutes(weapon.ID);
        }


    }
}
