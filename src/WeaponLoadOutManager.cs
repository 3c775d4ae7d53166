/*
 * Drives the weapon upgrade panel. AssignValues writes the weapon's current-level stats into its
 * asset and tweens the damage, fire-rate, clip and progress sliders. Upgrade spends silver, raises
 * the level, saves and re-runs AssignValues. The static slot indices are shared with the selection
 * screen, instance is set in Awake so weapon cards can reach the panel, and data is taken from
 * MainMenuScript.data in Start.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

public class WeaponLoadOutManager : MonoBehaviour
{
    public static int primaryWeaponIndex, secondaryWeaponIndex, upgradeWeaponIndex;

    public Slider damageSlider, fireRateSlider, clipSizeSlider, upgradeProgressSlider;

    public Text upgradePriceText;

    public Text upgradeProgress;

    public Image weaponImage;

    public Button upgradeButton,fullUpgradeInappButton;

    bool isPrimaryWeaponSelected, isSecondaryWeaponSelected;

    PlayerData data;

    public static WeaponLoadOutManager instance;

    WeaponScriptable weaponData;

    [HideInInspector]

    public WeaponScript ws;

    public void PurchaseInapp(string skuId)
    {
        IAPPlugin.BuyProduct(skuId);
    }


    private void Awake()
    {

        instance = this;

    }

    void Start()
    {
        data = MainMenuScript.data;
    }



    public void AssignValues(WeaponScriptable weaponData, WeaponScript ws)
    {
        if (weaponData.weaponLevel >= 10)
        {
            weaponData.weaponLevel = 10;
        }
        // Stats and prices are read at level - 1, and level 0 also uses entry 0. Level is capped
        // at 10, so entry 9 is the highest read. Example: level 3 reads entry 2.
        int index = weaponData.weaponLevel > 0 ? weaponData.weaponLevel - 1 : 0;

        weaponData.currentDamage = weaponData.damageValues[index];

        // Slider maxima come from the last array entries, so the bars show progress toward the
        // final level.
        damageSlider.maxValue = weaponData.damageValues[weaponData.damageValues.Length - 1];

        damageSlider.DOValue(weaponData.damageValues[index], 1);

        fireRateSlider.maxValue = weaponData.fireRates[weaponData.fireRates.Length - 1];

        weaponData.clipSize = weaponData.clipsizes[index];

        weaponData.fireRate = weaponData.fireRates[index];

        this.ws = ws;

        this.weaponData = weaponData;

        upgradePriceText.text = string.Empty + weaponData.upgradePrices[index];

        fireRateSlider.DOValue(weaponData.fireRates[index], 1);

        clipSizeSlider.maxValue = weaponData.maxClipSize;

        clipSizeSlider.DOValue(weaponData.clipsizes[index], 1);

        weaponImage.sprite = ws.weaponSprite;

        upgradeProgress.text = weaponData.currentUpgrades + " / " + weaponData.totalUpgrades;

        upgradeProgressSlider.maxValue = weaponData.totalUpgrades;

        upgradeProgressSlider.DOValue(weaponData.currentUpgrades, 1);

        // Listeners are cleared first so reopening the panel doesn't stack purchase handlers.
        fullUpgradeInappButton.onClick.RemoveAllListeners();

        fullUpgradeInappButton.onClick.AddListener(() =>
        {
            IAPPlugin.BuyProduct(weaponData.fullUpgradeInappKey);
        });

        fullUpgradeInappButton.GetComponent<InvokeEvents>().prefString = "GunUpgrded" + weaponData.weaponIndex;

        // Both buttons hide once every upgrade is bought.
        if (weaponData.currentUpgrades >= weaponData.totalUpgrades)
        {
            upgradeButton.gameObject.SetActive(false);

            fullUpgradeInappButton.gameObject.SetActive(false);
        }
        else
        {
            upgradeButton.gameObject.SetActive(true);

            fullUpgradeInappButton.gameObject.SetActive(true);
        }


        EventManager.TriggerEvent("ShowCurrency");
    }


    public void Upgrade()
    {

        int weaponIndex = weaponData.weaponLevel > 0 ? weaponData.weaponLevel - 1 : 0;

        // Too little silver is refused with the menu's not-enough-coins panel.
        if (data.silverCoins < weaponData.upgradePrices[weaponIndex])
        {
            EventManager.TriggerEvent("ShowNotEnoughCoins");
            return;
        }

        // These stats use the pre-upgrade index, and the AssignValues call below rewrites them for
        // the new level. Example: level 2 pays upgradePrices[1] and becomes level 3, and the panel
        // then shows entry 2 and its price.
        weaponData.currentDamage = weaponData.damageValues[weaponIndex];

        weaponData.fireRate = weaponData.fireRates[weaponIndex];

        weaponData.clipSize = weaponData.clipsizes[weaponIndex];

        data.silverCoins -= (int)weaponData.upgradePrices[weaponIndex];

        weaponData.weaponLevel += 1;

        weaponData.currentUpgrades += 1;

        if (weaponData.weaponLevel >= 10)
        {
            weaponData.weaponLevel = 10;
        }

        // The save persists the coin change; ShowWeaponLevel then redraws every enabled weapon
        // card, since those cards listen for it.
        DataManager.Instance.Save(data);

        AssignValues(weaponData, ws);

        EventManager.TriggerEvent("ShowWeaponLevel");
    }
}
