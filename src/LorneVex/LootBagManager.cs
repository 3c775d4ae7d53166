/*
 * Runs a loot bag screen. On enable it asks the weapons inventory for one weapon part and one
 * boost, and fills their candidate displays along with the current silver balance. GetReward,
 * called from the UI, picks one reward type at random and opens the shared reward panel for it.
 * That panel copies the candidate's sprite, name and quantity, then grants the reward through the
 * inventory or currency manager. Granted amounts are parsed back from label text, so those labels
 * must hold whole numbers.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
namespace LorneVex
{
    [DevClassHeader("Loot Bag Manager", true, "icon_v2", false, "")]
    public class LootBagManager : DevMonoBehaviour
    {
        #region PROPERTIES
        [DevEditorToolbar("Panel UI")]
        public GameObject rewardTapPanel;
        [Header("----- Weapon Parts UI 1 -----")]
        public TextMeshProUGUI weaponNameText;
        public TextMeshProUGUI weaponPartsText;
        public Image weaponPartsImage;
        [Header("----- Boosts UI -----")]
        public TextMeshProUGUI boostNameText;
        public TextMeshProUGUI boostQuantityText;
        public Image boostImage;
        [Header("----- Currency UI -----")]
        public TextMeshProUGUI currencyNameText;
        public TextMeshProUGUI currencyAmountText;
        public TextMeshProUGUI currentCurrencyText;
        public Image currencyImage;

        [Header("----- Reward UI -----")]
        [DevEditorToolbar("Reward UI")]
        public GameObject rewardPanel;
        public Image rewardImage;
        public TextMeshProUGUI rewardNameText;
        public TextMeshProUGUI rewardQuantityText;


        /// <summary>
        /// rewardTypes holds the last random pick; weaponParts and weaponBoost are drawn again on
        /// every enable.
        /// </summary>
        eRewardTypes rewardTypes;
        int totalReward = 0;
        WeaponParts weaponParts;
        Boost weaponBoost;
        #endregion

        #region UNITY_CALLS
        void OnEnable()
        {
            weaponParts = WeaponsInventoryManager.instance.GetWeaponPartForReward();
            weaponBoost=WeaponsInventoryManager.instance.GetBoostForReward();
            UpdateWeaponPartUI();
            UpdateBoostUI();
            UpdateCurrencyUI();
        }
        #endregion
        void UpdateWeaponPartUI()
        {
           
            // Looks up the weapon by the part's ID to show its name, and the part image by the
            // same ID.
            weaponNameText.text = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(weaponParts.ID).weaponName;
            weaponPartsText.text = weaponParts.weaponPartsCount.ToString();
            weaponPartsImage.sprite = WeaponsInventoryManager.instance.GetWeaponUI(weaponParts.ID).weaponPartsImage;
        }
        void UpdateBoostUI()
        {
            boostNameText.text = weaponBoost.boostName;
            // The boost quantity is display text only; the grant below uses the boost and weapon
            // IDs.
            boostQuantityText.text = "1";
            boostImage.sprite = WeaponsInventoryManager.instance.GetBoostUI(weaponBoost.ID).boostImage;
        }
        void UpdateCurrencyUI()
        {
            // Reads the balance at the moment of the call; OpenCurrencyRewardPanel calls this
            // again after adding silver.
            currentCurrencyText.text = VirtualCurrencyManager.instance.currentSilver.ToString();
        }


        void OpenWeaponPartsRewardPanel()
        {
            rewardTapPanel.SetActive(false);
            rewardPanel.SetActive(true);
            rewardImage.sprite = weaponPartsImage.sprite;
            rewardNameText.text = weaponNameText.text;
            rewardQuantityText.text = weaponPartsText.text;

            // The count granted is parsed from the label filled in UpdateWeaponPartUI.
            WeaponsInventoryManager.instance.UpgradeWeaponParts(weaponParts.ID, Convert.ToInt32(weaponPartsText.text), true);
        }
        void OpenBoostsRewardPanel()
        {
            rewardTapPanel.SetActive(false);
            rewardPanel.SetActive(true);
            rewardImage.sprite = boostImage.sprite;
            rewardNameText.text = boostNameText.text;
            rewardQuantityText.text = boostQuantityText.text;
            WeaponsInventoryManager.instance.UpdateWeaponBoostsInventory(weaponBoost.weaponID, weaponBoost.ID, true);
        }
        void OpenCurrencyRewardPanel()
        {
            rewardTapPanel.SetActive(false);
            rewardPanel.SetActive(true);
            rewardImage.sprite = currencyImage.sprite;
            rewardNameText.text = currencyNameText.text;
            // The '+' is added only to the display. The granted amount is parsed from
            // currencyAmountText, which nothing here sets, so it holds its inspector value.
            rewardQuantityText.text = "+"+ currencyAmountText.text;

            VirtualCurrencyManager.instance.AddSilverCurrency(Convert.ToInt32(currencyAmountText.text));
            UpdateCurrencyUI();
        }





        eRewardTypes GetRewardItem()
        {
            // Random.Range with ints excludes the upper bound, so three enum names give 0, 1 or 2,
            // each equally often. The cast relies on the enum values running from 0 upward without
            // gaps.
            int randomNo = UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(eRewardTypes)).Length);

            Debug.Log("Random Number : " + randomNo);
            Debug.Log("Enum Type :" +(eRewardTypes) randomNo);

            return (eRewardTypes)randomNo;
        }
        public void GetReward()
        {
            rewardTypes = GetRewardItem();
            // A type with no matching case opens no panel and grants nothing.
            switch (rewardTypes)
            {
                case eRewardTypes.WeaponParts:
                    OpenWeaponPartsRewardPanel();
                    break;
                case eRewardTypes.Boosts:
                    OpenBoostsRewardPanel();
                    break;
                case eRewardTypes.Silver:
                    OpenCurrencyRewardPanel();
                    break;
            }
        }
    }
}
