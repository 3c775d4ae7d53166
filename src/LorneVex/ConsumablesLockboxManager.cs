/*
 * Runs the reward reveal each time the lockbox panel is enabled. First it shows and saves one
 * boost chosen by WeaponsInventoryManager.GetBoostForReward. Three seconds later it reuses the
 * same name, quantity and image fields for a random silver amount, saves that too, and shows the
 * coin particles and done button. Every enable grants both rewards again.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    /// <summary>
    /// an <Consumables Lockbox Manager> that is responsible for setting Lockbox rewards which player get when lockbox opens
    /// </summary>
    [DevClassHeader("Consumables Lockbox Manager", true, "icon_v2", false, "")]
    public class ConsumablesLockboxManager : DevMonoBehaviour
    {
        [DevEditorToolbar("UI Elements")]

        //reward data
        public TextMeshProUGUI boxItemsNameText;

        public TextMeshProUGUI boxItemsQuantityText;

        public Image boxItemImage;

        public Sprite silverImageSprite;

        public Sprite goldImageSprite;

        /// <summary>
        /// UI panel of main reward holder for animation
        /// </summary>
        public GameObject rewardUIPanel;

        public Button doneButton;

        //boosting weapon item
        private Boost weaponBoost;

        public GameObject CoinsParticles;

        #region Add reward To App
        private void OnEnable()
        {
            // The boost must be fetched before UpdateBoostReward reads its name, ID and weapon ID.
            weaponBoost = WeaponsInventoryManager.instance.GetBoostForReward();

            UpdateBoostReward();

            // The delay leaves the boost reward on screen before the shared fields are overwritten
            // with silver.
            Invoke("UpdateCurrencyReward", 3f);
        }
        #endregion Add reward To App

        #region Lock item Loaded On List
        private void UpdateBoostReward()
        {
            CoinsParticles.SetActive(false);
            // The done button stays hidden until the silver step, so the panel cannot be closed
            // through it before both rewards are granted.
            doneButton.gameObject.SetActive(false);

            boxItemsNameText.text = weaponBoost.boostName;
            boxItemsQuantityText.text = "1";
            boxItemImage.gameObject.SetActive(true);
            boxItemImage.sprite = WeaponsInventoryManager.instance.GetBoostUI(weaponBoost.ID).boostImage;
            SaveBoostsReward();
        }

        private void SaveBoostsReward()
        {
            // Passes true, whereas the shop purchase path passes false to the same inventory
            // method.
            WeaponsInventoryManager.instance.UpdateWeaponBoostsInventory(weaponBoost.weaponID, weaponBoost.ID, true);
        }

        private void UpdateCurrencyReward()
        {
            CoinsParticles.SetActive(true);
            // Turning the panel off and on again runs OnEnable once more on it and its active
            // children.
            rewardUIPanel.SetActive(false);
            rewardUIPanel.SetActive(true);
            doneButton.gameObject.SetActive(true);
            boxItemsNameText.text = "Silver";
            // The integer overload of Random.Range excludes its upper bound, so the amount is
            // between 50 and 199.
            boxItemsQuantityText.text = UnityEngine.Random.Range(50, 200).ToString();
            boxItemImage.gameObject.SetActive(false);
            SaveCurrencyReward();
        }

        private void SaveCurrencyReward()
        {
            // Reads the amount back from the label, so the saved silver always equals what is
            // shown; the label must hold only digits at this point.
            VirtualCurrencyManager.instance.AddSilverCurrency(Convert.ToInt32(boxItemsQuantityText.text));
        }
        #endregion Lock item Loaded On List
    }
}
