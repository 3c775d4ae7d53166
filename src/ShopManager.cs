/*
 * Drives a weapon shop screen. Start caches the player data and the shared inventory data, shows
 * category 0 with item 0, then builds one button per item in each category's container. The
 * inventoryIndex and inventoryItemIndex pair is the selection every other method reads:
 * ChangeInventory and InventoryItemButtonFun set it, then refresh the name, preview images and
 * spec bars. UpGrade spends silver coins on one upgrade of the selected item, saves, and raises a
 * currency event. BuyWeapon picks which dialog to open, and BuyButtonYesFun unlocks the selected
 * item and its button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;
public class ShopManager : MonoBehaviour
{
    public static int primaryWeponIndex, secondaryWeponIndex,meleeWeaponIndex;
	bool isPrimaryWeaponSlected, isSecondaryWeponSelected;
    /// <summary>
    /// The spec bar arrays and their text arrays are indexed by upgrade slot, so each needs at
    /// least as many entries as the selected item's specsBarValue.
    /// </summary>
    [System.Serializable]
    public class UIItems
    {
        public Text weponDiscrptionText;
        public Text weponName;
        public Text priceText;
        public GameObject buyButton;
        public GameObject upgradePanel;
        public GameObject purchaseDialog;
        public GameObject notEnoughCashDialog;
        public Button buttonPrefab;
        public Slider[] specsBarSlider;
        public Text[] specsBarsText;
        /// <summary>
        /// One container per category, in the same order as inventoryData.inventory, so
        /// ChangeInventory's index picks the matching container.
        /// </summary>
        public GameObject[] inventoryContainers;

		public Image primaryWeaponImage;
		public Image seconadaryWeaponImage;

        [Header ("Upgrade Panel")]
        public Slider[] upGradePanelSpecsBars;
        public Text[] upGradePanelSpecsBarsText;

        public Text[] upgradeTexts;
        /// <summary>
        /// Entry i holds one sprite per item of category i, in item order. These sprites serve both
        /// as button backgrounds and as the equipped-weapon previews.
        /// </summary>
        public List<InventoryItemsSprite> itemsSprites = new List<InventoryItemsSprite>();
    }
    public UIItems uIItems;
    [System.Serializable]
    public class InventoryItemsSprite
    {
        public string inventoryName;
        public List<Sprite> inventoryItemSprites = new List<Sprite>();
    }
    [System.Serializable]
    public class InventoryButton
    {
        public string InventoryName;
        public List<ButtonScript> inventoryButtonScript = new List<ButtonScript>();
    }
    /// <summary>
    /// Filled by CreateButton in parallel with inventoryData.inventory, so BuyButtonYesFun finds
    /// the selected item's button by the same two indices.
    /// </summary>
    public List<InventoryButton> inventoryButton = new List<InventoryButton>();
    int inventoryIndex, inventoryItemIndex;
    PlayerData data;
    InventoryDataManager inventoryData;
    void Start ()
    {
        data = MainMenuScript.data;
        inventoryData = InventoryDataManager.Instance;
        inventoryIndex = 0;
        inventoryItemIndex = 0;
        SetUIForInvetory();
        ChangeInventory(0);
        CreateButton();
    }
    public void CreateButton()
    {
        for (int i = 0; i < inventoryData.inventory.Count; i++)
        {
            inventoryButton.Add(new InventoryButton());
            inventoryButton[i].InventoryName = inventoryData.inventory[i].inventoryName;
            for (int j = 0; j < inventoryData.inventory[i].inventoryItem.Count; j++)
            {
                // Buttons are parented to the first child of the container's first child, so their
                // sibling order follows item order j.
                var newButton = Instantiate(uIItems.buttonPrefab, uIItems.inventoryContainers[i].transform.GetChild(0).GetChild(0)).GetComponent<ButtonScript>();
                inventoryButton[i].inventoryButtonScript.Add(newButton);
                newButton.index = j;
                newButton.SetButtonState(inventoryData.inventory[i].inventoryItem[j].isItemUnlocked, inventoryData.inventory[i].inventoryItem[j].itemName);
                newButton.bgImage.sprite = uIItems.itemsSprites[i].inventoryItemSprites[j];
            }
        }
    }
    public void ChangeInventory(int index)
    {
        for (int i = 0; i < uIItems.inventoryContainers.Length; i++)
            uIItems.inventoryContainers[i].SetActive(false);
        uIItems.inventoryContainers[index].SetActive(true);
        inventoryIndex = index;
        // A new category shows its first item: the old item index may be past its end.
        inventoryItemIndex = 0;
        SetUIForInvetory();
    }
    void SetUIForInvetory()
    {
        // One fill at a time: a new one replaces a fill still running.
        StopAllCoroutines();
        StartCoroutine(SpecsBarCoroutine());
        uIItems.weponName.text = inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].itemName;
        // The primary preview changes only while category 0 is shown and the item is unlocked but
        // not equipped. Nothing in this class resets isPrimaryWeaponSlected to false.
        if (inventoryData.inventory[0].inventoryItem[inventoryItemIndex].isItemUnlocked && !inventoryData.inventory[0].inventoryItem[inventoryItemIndex].isItemEquiped && inventoryIndex==0 )
        {
            isPrimaryWeaponSlected = true;
            SetPrimaryImages();
        }
        if (inventoryData.inventory[1].inventoryItem[inventoryItemIndex].isItemUnlocked && !inventoryData.inventory[1].inventoryItem[inventoryItemIndex].isItemEquiped && inventoryIndex == 1)
        {
            isSecondaryWeponSelected = true;
            SetSecondaryWeaponImages();
        }

    }
    public void InventoryItemButtonFun(int index)
    {
        inventoryItemIndex = index;
        Debug.Log(index);
        // For a locked item, the empty-string concatenation turns the numeric price into text, and
        // the buy button shows only for locked items.
        uIItems.priceText.text = inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].isItemUnlocked ? "Purchased" : "" + inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].itemPrice;
        uIItems.buyButton.SetActive(!inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].isItemUnlocked);
        SetUIForInvetory();
    }
    /// <summary>
    /// Resets each spec bar of the selected item to zero and labels it. Then, for about one second
    /// of frame time checked every 0.01 s, it grows each bar by 15 per second while it is at or
    /// below its target. Example: a target of 3 stops growing after about 0.2 s, ending a little
    /// above 3, because the test comes before the add.
    /// </summary>
    IEnumerator SpecsBarCoroutine()
    {
        float t = 1;
        for (int i = 0; i < inventoryData.inventory[inventoryIndex].inventoryItem [inventoryItemIndex].specsBarValue.Length; i++)
        {
            uIItems.specsBarsText[i].text = inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[i].upgradeName;
            uIItems.upGradePanelSpecsBarsText[i].text = inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[i].upgradeName;
            uIItems.upGradePanelSpecsBars[i].value = 0;
            uIItems.specsBarSlider[i].value = 0;
        }
       
            while (t > 0)
            {
                yield return new WaitForSeconds(0.01f);
                for (int i = 0; i < inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].specsBarValue.Length; i++)
                {
                    // Both bars are gated on the main slider only, so the upgrade panel bar moves
                    // in step with it.
                    if (uIItems.specsBarSlider[i].value <= inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].specsBarValue[i])
                    {
                        uIItems.upGradePanelSpecsBars[i].value += Time.deltaTime * 15;
                        uIItems.specsBarSlider[i].value += Time.deltaTime * 15;
                    }

                }
                t -= Time.deltaTime;
            }

        StopCoroutine(SpecsBarCoroutine());

    }
    void SetPrimaryImages()
    {
        uIItems.primaryWeaponImage.sprite = uIItems.itemsSprites[0].inventoryItemSprites[inventoryItemIndex];
    }
    void SetSecondaryWeaponImages()
    {
        uIItems.seconadaryWeaponImage.sprite = uIItems.itemsSprites[1].inventoryItemSprites[inventoryItemIndex];
    }

    /// <summary>
    /// upgradeId selects both the upgrade entry and its spec bar. The price is UpgradePrices
    /// indexed by the current count, so the first upgrade costs UpgradePrices[0]. A purchase needs
    /// the count below maxUpgrades and coins strictly above the price, so 100 coins against a price
    /// of 100 is refused.
    /// </summary>
    public void UpGrade (int upgradeId)
    {
        Debug.Log(inventoryIndex + "" + inventoryItemIndex + " " + inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].currentUpgradeCount);

        if(inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].currentUpgradeCount < inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].maxUpgrades &&
            data.silverCoins > inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].UpgradePrices[inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].currentUpgradeCount])
        {
			print ("Called");
            // The price is read before the count is incremented, so the tier being bought is
            // charged.
            var upgradePrice = inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].UpgradePrices[inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].currentUpgradeCount];
            inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].currentUpgradeCount++;
            inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].currentValue += inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].upgrades[upgradeId].upgradeValue;
            inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].specsBarValue[upgradeId]++;

            data.silverCoins -= upgradePrice;
            DataManager.Instance.Save(data);
            EventManager.TriggerEvent("ShowCurrency");
        }
        // The bars replay whether or not the upgrade went through.
        StopAllCoroutines();
        StartCoroutine(SpecsBarCoroutine());
    }

    public void BuyWeapon()
    {
        // Equal coins are enough here, unlike in UpGrade. This method only opens a dialog and
        // changes no data.
        if (data.silverCoins >= inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].itemPrice)
        {
            uIItems.purchaseDialog.SetActive(true);
        }
        else
        {
            uIItems.notEnoughCashDialog.SetActive(true);
        }
    }
    public void BuyButtonYesFun()
    {
        // The price is checked again before the item and its button are marked unlocked.
        if(data.silverCoins >= inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].itemPrice)
        {
            inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].isItemUnlocked = true;
            inventoryButton[inventoryIndex].inventoryButtonScript[inventoryItemIndex].SetButtonState(true,inventoryData.inventory[inventoryIndex].inventoryItem[inventoryItemIndex].itemName);
        }
    }	
}
