/*
 * Shows the lockbox price and handles its buy button. When the player has enough gold, the price
 * is subtracted and the item lockbox panel opens; otherwise the gold currency panel opens. The
 * click sound plays in both cases.
 */
using TMPro;
using UnityEngine;

namespace LorneVex
{
    /// <summary>
    /// an <Consumables Lockbox UI Manager> that is responsible for updating boosting lockbox UI 
    /// </summary>
    [DevClassHeader("Consumables UI Manager", true, "icon_v2", false, "")]
    public class ConsumablesLockboxUIManager : DevMonoBehaviour
    {
        [DevEditorToolbar("UI Elements")]

        public TextMeshProUGUI boxItemsQuantityText;

        public TextMeshProUGUI boxItemsPriceText;

        public TextMeshProUGUI boxVideoTimerText;

        /// <summary>
        /// Gold price, set in the Inspector and written to the price label on every enable.
        /// </summary>
        public int boxTotalPrice = 50;

        #region Initializers
        private void OnEnable()
        {
            LoadboxData();
        }

        private void LoadboxData()
        {
            boxItemsPriceText.text = boxTotalPrice.ToString();
        }
        #endregion Initializers

        #region Lockbox Button Events
        public void BuyLockBox()
        {
            // Example: with a price of 50 and 120 gold, 70 gold remains and the lockbox panel
            // opens; with 40 gold, the gold panel opens instead.
            if (VirtualCurrencyManager.instance.currentGold >= boxTotalPrice)
            {
                // Gold is taken before the panel opens, so the rewards that panel grants on enable
                // are already paid for.
                VirtualCurrencyManager.instance.SubtractGoldCurrency(boxTotalPrice);
                MainMenuManager.instance.OpenItemLockboxPanel();
            }
            else
            {
                MainMenuManager.instance.OpenGoldCurrencyPanel();
            }
            SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
        }
        #endregion Lockbox Button Events
    }
}
