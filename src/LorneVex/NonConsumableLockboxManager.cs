/*
 * Each time the lockbox panel is enabled, it draws a weapon part reward from the inventory and
 * shows that weapon's name, a quantity of 1 and the part image. It then grants the part right
 * away, using the quantity parsed from the label it just set to 1. Because the grant happens in
 * OnEnable, every enable of the object grants once more.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
namespace LorneVex
{
    [DevClassHeader("NonConsumable Lockbox Manager", true, "icon_v2", false, "")]
    public class NonConsumableLockboxManager : DevMonoBehaviour
    {
        #region PROPERTIES
        [DevEditorToolbar("UI Elements")]
        public TextMeshProUGUI boxItemsNameText;
        public TextMeshProUGUI boxItemsQuantityText;
        public Image boxItemImage;

        WeaponParts weaponParts;
        Weapon weapon;
        #endregion

        #region UNITY_CALLS
        void OnEnable()
        {
             weaponParts=WeaponsInventoryManager.instance.GetWeaponPartForReward();
             weapon=WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponParts.ID);
            UpdateWeaponPartsReward();
        }
        void OnDisable()
        {

        }
        #endregion
       
        private void UpdateWeaponPartsReward()
        {
            boxItemsNameText.text = weapon.weaponName;
            boxItemsQuantityText.text = "1";
            boxItemImage.sprite = WeaponsInventoryManager.instance.GetWeaponUI(weaponParts.ID).weaponPartsImage;
         
            SaveWeaponPartsReward();
         
        }
        private void SaveWeaponPartsReward()
        {
            WeaponsInventoryManager.instance.UpgradeWeaponParts(weaponParts.ID, Convert.ToInt32(boxItemsQuantityText.text), true);
        }
    }
}
