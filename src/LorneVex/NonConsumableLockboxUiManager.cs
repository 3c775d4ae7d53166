/*
 * Shows a lockbox's gold price and handles its buy button. When current gold is at least
 * boxTotalPrice, the price is subtracted and the main menu opens the weapon-parts lockbox panel;
 * otherwise the main menu opens the gold currency panel. With the default price of 50, exactly 50
 * gold is enough. The button sound plays in both cases.
 */
using UnityEngine;
using TMPro;
namespace LorneVex
{
    [DevClassHeader("NonConsumable Lockbox UI Manager", true, "icon_v2", false, "")]
    public class NonConsumableLockboxUIManager : DevMonoBehaviour
    {
        #region PROPERTIES
        [DevEditorToolbar("UI Elements")]
        public TextMeshProUGUI boxItemsQuantityText;
        public TextMeshProUGUI boxItemsPriceText;
        public TextMeshProUGUI boxVideoTimerText;
      
        public int boxTotalPrice=50;
        #endregion

        #region UNITY_CALLS
        void OnEnable()
        {
            LoadboxData();
        }
        void OnDisable()
        {

        }
        #endregion
        private void LoadboxData()
        {
            boxItemsPriceText.text=boxTotalPrice.ToString();
        }
        public void BuyLockBox()
        {

            if (VirtualCurrencyManager.instance.currentGold >= boxTotalPrice)
            {
                VirtualCurrencyManager.instance.SubtractGoldCurrency(boxTotalPrice);
                MainMenuManager.instance.OpenWeaponPartsLockboxPanel();
            }
            else
            {
                MainMenuManager.instance. OpenGoldCurrencyPanel();
            }
            SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
        }
    }
}
