/*
 * Shows one purchasable boost card. LoadWeaponAttibutes asks WeaponsInventoryManager for a random
 * consumable boost, stores its ID and fills the image, name, quantity and price fields through
 * LoadWeaponData. While the card is enabled it listens for OnBoostPurchased, and it re-reads its
 * boost only when the purchased ID matches its own. BuyWeaponBoosts checks silver against the
 * current price and asks the inventory to add one unit while the quantity is below the cap;
 * otherwise it opens the silver currency panel. LoadWeaponAttibutes must run before
 * LoadWeaponParts or BuyWeaponBoosts, because both read weaponBoosts.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    /// <summary>
    /// an <Boost Item UI Manager> that is responsible for updating boosts UI asset
    /// </summary>
    [DevClassHeader("Boost Item UI Manager", true, "icon_v2", false, "")]
    public class BoostItemUIManager : DevMonoBehaviour
    {
        //weapon boost data
        public Image boostImage;

        public Image boostProgressImage;

        public TextMeshProUGUI boostNameText;

        public TextMeshProUGUI boostToBuyText;

        public TextMeshProUGUI boostQuantityText;

        public TextMeshProUGUI boostPriceText;

        private Boost weaponBoosts;

        private BoostUI weaponBoostsUI;

        /// <summary>
        /// Stays 0 until LoadWeaponAttibutes assigns it, and is the value LoadWeaponParts compares
        /// each purchase event against.
        /// </summary>
        private int boostID;

        #region Subscribe Menu Events
        private void OnEnable()
        {
            EventHandler.OnBoostPurchased.AddListener(LoadWeaponParts);
        }

        private void OnDisable()
        {
            EventHandler.OnBoostPurchased.RemoveListener(LoadWeaponParts);
        }
        #endregion Subscribe Menu Events

        #region Update Boost View
        public void LoadWeaponParts(int bID)
        {
            if(boostID == bID)
            {
                // The lookup reuses weaponBoosts.weaponID from the earlier load, so weaponBoosts
                // must already be set; the refreshed object replaces it so the new quantity and
                // price are displayed.
                weaponBoosts = WeaponsInventoryManager.instance.GetConsumableBoostByWeaponIDAndBoostID(weaponBoosts.weaponID, boostID);

                weaponBoostsUI = WeaponsInventoryManager.instance.GetBoostUI(weaponBoosts.ID);

                LoadWeaponData();
            }   
        }

        public void LoadWeaponAttibutes()
        {
            weaponBoosts = WeaponsInventoryManager.instance.GetRandomConsumableBoost();

            weaponBoostsUI = WeaponsInventoryManager.instance.GetBoostUI(weaponBoosts.ID);

            boostID = weaponBoosts.ID;

            LoadWeaponData();
        }
        #endregion Update Boost View

        #region On Boost Item Bought
        /// <summary>
        /// Method is used to buy weapon boost
        /// </summary>
        public void BuyWeaponBoosts()
        {
            if (VirtualCurrencyManager.instance.currentSilver >= weaponBoosts.boostCurrentPrice)
            {
                if(weaponBoosts.availableQuantity < weaponBoosts.maxQuantity)
                {
                    // Purchase happens only when both silver and the quantity cap allow it; the
                    // inventory call receives false here, while the lockbox reward path passes
                    // true to the same method.
                    WeaponsInventoryManager.instance.UpdateWeaponBoostsInventory(weaponBoosts.weaponID, boostID, false);
                }
                // The click sound plays whenever silver suffices, even when the cap skipped the
                // purchase.
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
            else
            {
                MainMenuManager.instance.OpenSilverCurrencyPanel();
            }
        }

        #endregion On Boost Item Bought

        #region Load Weapon Attributes
        /// <summary>
        /// Assigning data to the public boost UI asset
        /// </summary>
        private void LoadWeaponData()
        {
            boostImage.sprite = weaponBoostsUI.boostImage;

            boostNameText.text = weaponBoosts.boostName;

            boostToBuyText.text = "GET x 1";

            boostQuantityText.text = weaponBoosts.availableQuantity + "/" + weaponBoosts.maxQuantity;

            // The ratio is computed in floating point, so 3 available of a maximum of 5 tweens the
            // bar to 0.6 over half a second.
            boostProgressImage.DOFillAmount((float)Convert.ToDouble(weaponBoosts.availableQuantity) / weaponBoosts.maxQuantity, 0.5f);

            boostPriceText.text = weaponBoosts.boostCurrentPrice.ToString();
        }
        #endregion Load Weapon Attributes
    }
}
