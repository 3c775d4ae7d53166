/*
 * Drives the panel for buying parts of one weapon. LoadWeaponAttibutes picks the weapon,
 * LoadWeaponParts gathers its current level, UI data and parts entry from WeaponsInventoryManager,
 * and LoadWeaponData shows the parts count, the price and a tweened progress bar. A purchase goes
 * through WeaponsInventoryManager.UpgradeWeaponParts, whose OnPartsPerchased event is heard here
 * while the panel is enabled. That event reloads the panel, so it refreshes itself after each buy.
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
    [DevClassHeader("Weapons Parts UI Manager")]
    public class WeaponsPartsUIManager : DevMonoBehaviour
    {
        public Image weaponPartsImage, weaponPartsProgressImage, weaponCurrencyImage;
        public TextMeshProUGUI weaponNameText, weaponPartsToBuyText, weaponPartsText, weaponPartsPriceText;



        Weapon weapon;
        WeaponsUI weaponUI;
        WeaponLevel weaponLevel;
        WeaponParts weaponParts;


        /// <summary>
        /// Stays 0 until LoadWeaponAttibutes runs, and OnEnable uses that to skip loading before
        /// any weapon has been chosen.
        /// </summary>
        int weaponID;

        private void OnEnable()
        {
            // Subscribed only while enabled, so a hidden panel does not reload on purchases.
            EventHandler.OnPartsPerchased.AddListener(LoadWeaponParts);
            UpdateWeaponPartsUI();
        }
        
        private void OnDisable()
        {
            EventHandler.OnPartsPerchased.RemoveListener(LoadWeaponParts);
        }

        void UpdateWeaponPartsUI()
        {
            if (weaponID > 0)
            {
                LoadWeaponParts();
            }
        }


        public void LoadWeaponParts()
        {
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponID);
            // Matches on levelNo rather than on array index. If no level has that number,
            // weaponLevel takes the default value.
            weaponLevel = (from level in weapon.weaponLevelsArray where level.levelNo == weapon.currentLevelNo select level).FirstOrDefault();
            weaponUI = WeaponsInventoryManager.instance.GetWeaponUI(weaponID);
            weaponParts = WeaponsInventoryManager.instance.GetNonConsumableWeaponPartsByID(weaponID);

            LoadWeaponData();

        }

        public void LoadWeaponAttibutes(int weaponID)
        {
            weaponParts = WeaponsInventoryManager.instance.GetNonConsumableWeaponPartsByID(weaponID);

            // Takes the ID from the parts entry, which shares its weapon's ID.
            this.weaponID = weaponParts.ID;

            LoadWeaponParts();
        }


        public void UpgradeWeaponParts()
        {
            // Nothing happens at the last level, which also keeps the next-level index used in
            // UpgradeWeaponParts in range.
            if(weapon.currentLevelNo < weapon.weaponLevelsArray.Length)
            {
                if (VirtualCurrencyManager.instance.currentSilver >= weaponParts.weaponPartsCurrentPrice)
                {
                    // Passing false marks this as a purchase, so the inventory charges
                    // weaponPartsCurrentPrice, the same price checked above.
                    WeaponsInventoryManager.instance.UpgradeWeaponParts(weapon.ID, weaponParts.weaponPartsCount, false);
                    SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
                }
                else
                {
                    MainMenuManager.instance.OpenSilverCurrencyPanel();
                }
            }
        }



        void LoadWeaponData()
        {
            weaponPartsImage.sprite = weaponUI.weaponPartsImage;
            weaponNameText.text = weapon.weaponName;
         
            // At the last level the bar is tweened to full, and the price area shows "Max Level"
            // with its currency icon hidden.
            if (weapon.currentLevelNo == weapon.weaponLevelsArray.Length)
            {
                weaponPartsToBuyText.text = "No more parts";
                weaponPartsText.text = string.Empty;
                weaponPartsPriceText.text = "Max Level";
                weaponCurrencyImage.gameObject.SetActive(false);
                weaponPartsProgressImage.DOFillAmount(1, .5f);

            }
            else
            {
                weaponPartsToBuyText.text = "GET x" + weaponParts.weaponPartsCount;
                weaponPartsText.text = weaponLevel.currentParts + "/" + weaponLevel.partsRequired;
                weaponPartsPriceText.text = weaponParts.weaponPartsCurrentPrice.ToString();
                weaponPartsProgressImage.DOFillAmount((float)GetWeaponPartsProgress(), .5f);
            }

        }

        double GetWeaponPartsProgress()
        {
            // Converting first avoids integer division, so 3 of 10 parts gives 0.3 rather than 0.
            return Convert.ToDouble(weaponLevel.currentParts) / weaponLevel.partsRequired;
        }


    }
}
