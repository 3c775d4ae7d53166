// The heist menu's loadout, weapon upgrade panel and shop, in the containers BuildHeistMenu made:
// the weapon cards (WeaponScript) under WeaponSelctionManager, WeaponLoadOutManager, the grenade
// button (GrenadePurchaseScript), ShopManager with its InventoryDataManager and ButtonScript prefab.
//
// Names (tap the buttons, panels print):
//   HeistLoadoutScreen: <Weapon>Card (Pistol, Revolver, Uzi, Shotgun, MP5, AK47, M4, Scar, Sniper),
//     <Weapon>UpgradeButton, <Weapon>BuyButton, PrimarySlotButton, SecondarySlotButton
//     (deselect), GrenadeButton, LoadoutStartButton, RecommendedWeaponText, RecommendedLevelText,
//     EnergyDeductText; LoadingPanel
//   WeaponUpgradePanel: WeaponUpgradeButton, FullUpgradeButton, UpgradeBackButton, UpgradePriceText,
//     UpgradeProgressText, DamageSlider, FireRateSlider, ClipSizeSlider
//   HeistShopScreen: ShopPrimaryTab, ShopSecondaryTab, ShopMeleeTab, Shop<Tab>Content > ShopItemButton(Clone)
//     (one an item), ShopItemNameText, ShopPriceText, ShopBuyButton, ShopUpgradeButton;
//     ShopUpgradePanel: ShopUpgrade1Button..3, ShopUpgradeCloseButton;
//     ShopPurchaseDialog: ShopBuyYesButton, ShopBuyNoButton; ShopNotEnoughCashDialog: ShopNotEnoughCashOkButton
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Index order fixes the tab ids passed to ChangeInventory and the order of
        /// inventoryContainers. It also fixes which item assets each tab gets, two per tab.
        /// </summary>
        static readonly string[] ShopTabs = { "Primary", "Secondary", "Melee" };

        /// <summary>
        /// This depends on BuildHeistMenu having put MainMenuScript on the canvas and the
        /// containers and tutorial under it. The upgrade panel is built first because HeistLoadout
        /// finds the UpgradeBackButton created there.
        /// </summary>
        static partial void BuildHeistShop(Transform canvas)
        {
            MainMenuScript menu = canvas.GetComponent<MainMenuScript>();
            // True lets the search find MainMenuFTUE although MenuTutorial is inactive.
            MainMenuFTUE ftue = canvas.GetComponentInChildren<MainMenuFTUE>(true);
            WeaponLoadOutManager upgrade = HeistUpgradePanel(canvas, menu.weaponUpgradePanel);
            HeistLoadout(canvas, ftue, upgrade);
            HeistShopScreen(canvas);
        }

        // The upgrade panel's parts; the manager stays awake on the canvas (IAPMainMenu calls it).
        static WeaponLoadOutManager HeistUpgradePanel(Transform canvas, GameObject panel)
        {
            // The manager is its own object under the canvas, while its parts are created inside
            // the upgrade panel.
            WeaponLoadOutManager upgrade = Build.Add<WeaponLoadOutManager>("WeaponLoadOutManager", canvas);
            Transform p = panel.transform;
            upgrade.weaponImage = Build.Image("UpgradeWeaponImage", p);
            upgrade.damageSlider = Build.Slider("DamageSlider", p);
            upgrade.fireRateSlider = Build.Slider("FireRateSlider", p);
            upgrade.clipSizeSlider = Build.Slider("ClipSizeSlider", p);
            upgrade.upgradeProgressSlider = Build.Slider("UpgradeProgressSlider", p);
            upgrade.upgradeProgress = Build.Text("UpgradeProgressText", p);
            upgrade.upgradePriceText = Build.Text("UpgradePriceText", p);
            // The upgrade button and UpgradeBackButton share the panel as parent. HeistLoadout
            // finds the back button from this button's parent, so both must stay under the same
            // parent.
            upgrade.upgradeButton = Build.Tap("WeaponUpgradeButton", p, "Upgrade", upgrade.Upgrade);
            // Build.Button is used instead of Tap, so no click listener is attached here.
            upgrade.fullUpgradeInappButton = Build.Button("FullUpgradeButton", p, "Full upgrade");
            HeistOwned(upgrade.fullUpgradeInappButton.gameObject, "GunUpgrded0");
            Build.Tap("UpgradeBackButton", p, "Back", () => panel.SetActive(false));
            return upgrade;
        }

        static void HeistLoadout(Transform canvas, MainMenuFTUE ftue, WeaponLoadOutManager upgrade)
        {
            // The lookup by name ties this code to the container that BuildHeistMenu named
            // HeistLoadoutScreen.
            Transform screen = Build.Find(canvas, "HeistLoadoutScreen");
            WeaponSelctionManager loadout = screen.gameObject.AddComponent<WeaponSelctionManager>();
            // True includes the chapters that start inactive, so all three ChaptersManagers are
            // collected.
            loadout.chapters = canvas.GetComponentsInChildren<ChaptersManager>(true);

            // The two slots: tapping a filled slot frees it.
            Button primary = Build.Tap("PrimarySlotButton", screen, null, loadout.OnSelectedPrimaryButtonClick);
            loadout.primaryWeaponImage = Build.Image("PrimaryWeaponImage", primary.transform);
            // Each slot starts empty, with the weapon image hidden and the placeholder text shown.
            loadout.primaryWeaponImage.gameObject.SetActive(false);
            loadout.noPrimaryWeapon = Build.Text("NoPrimaryWeaponText", primary.transform, "Choose a main weapon").gameObject;
            Button secondary = Build.Tap("SecondarySlotButton", screen, null, loadout.OnSelectedSecondaryButtonClick);
            loadout.secondaryWeaponImage = Build.Image("SecondaryWeaponImage", secondary.transform);
            loadout.secondaryWeaponImage.gameObject.SetActive(false);
            loadout.noSecondaryWeapon = Build.Text("NoSecondaryWeaponText", secondary.transform, "Choose a backup weapon").gameObject;
            loadout.primaryWeaponSelectedButton = primary.gameObject;
            loadout.secondaryWeaponSelectedButton = secondary.gameObject;

            loadout.RecomdedWeaponImage = Build.Image("RecommendedWeaponImage", screen);
            loadout.recomndedWeaponText = Build.Text("RecommendedWeaponText", screen);
            loadout.recomndedLevelText = Build.Text("RecommendedLevelText", screen);
            loadout.energyDeduct = Build.Text("EnergyDeductText", screen);
            // The energy deduction text starts hidden.
            loadout.energyDeduct.gameObject.SetActive(false);
            loadout.startButton = Build.Tap("LoadoutStartButton", screen, "Start", loadout.StartButtonClick);
            loadout.loading = Build.Go("LoadingPanel", screen, false);
            Build.Text("LoadingText", loadout.loading.transform, "Loading...");

            // One card a weapon, in weaponIndex order.
            Transform cards = Build.Go("WeaponCards", screen).transform;
            // A fresh weapon array is loaded, and weaponButton[i] pairs with weapons[i].
            WeaponScriptable[] weapons = HeistWeapons();
            loadout.weaponButton = new WeaponScript[weapons.Length];
            for (int i = 0; i < weapons.Length; i++)
            {
                string n = weapons[i].weaponName;
                Button card = Build.Button(n + "Card", cards);
                WeaponScript ws = card.gameObject.AddComponent<WeaponScript>();
                // The listener is added before weaponData is set, which is harmless because it
                // runs only on a click.
                card.onClick.AddListener(ws.OnWeaponButtonClick);
                ws.weaponData = weapons[i];
                ws.weaponSprite = Build.Blank(n);
                ws.weaponImage = Build.Image(n + "Image", card.transform);
                ws.weaponNameText = Build.Text(n + "NameText", card.transform);
                ws.weaponLevelText = Build.Text(n + "LevelText", card.transform);
                ws.weaponLevelSlider = Build.Slider(n + "LevelSlider", card.transform);
                ws.lockedImage = Build.Image(n + "LockedImage", card.transform).gameObject;
                ws.sparkParticles = Build.Add<ParticleSystem>(n + "Sparks", card.transform);
                Button up = Build.Tap(n + "UpgradeButton", card.transform, null, ws.UpgradeButtonClick);
                // The upgrade button's fill image starts at 0, and the button itself starts
                // hidden.
                Build.Image(n + "UpgradeFill", up.transform).fillAmount = 0;
                up.gameObject.SetActive(false);
                ws.upgradeButton = up.gameObject;
                // The buy button sits on the lock, which the card hides once the weapon is bought.
                Button buy = Build.Button(n + "BuyButton", ws.lockedImage.transform);
                ws.priceText = Build.Text(n + "PriceText", buy.transform);
                // The buy button starts hidden, as a child of the lock image.
                buy.gameObject.SetActive(false);
                ws.buyButton = buy.gameObject;
                loadout.weaponButton[i] = ws;
            }

            Button grenade = Build.Button("GrenadeButton", screen, "Buy grenade");
            GrenadePurchaseScript grenades = grenade.gameObject.AddComponent<GrenadePurchaseScript>();
            grenades.grenadeCounterText = Build.Text("GrenadeCountText", grenade.transform);
            // The grenade button is made with Build.Button, so PurchaseGrenades is its only
            // listener added here.
            grenade.onClick.AddListener(grenades.PurchaseGrenades);

            // The menu tutorial's loadout steps.
            ftue.selectWeapon = cards.GetComponent<RectTransform>();
            // The tutorial uses cards 0 and 1 for the primary and secondary picks, so at least two
            // weapons are needed. With the nine loaded, these are HeistWeapon0 and HeistWeapon1.
            ftue.selectPrimaryWeapon = loadout.weaponButton[0].GetComponent<RectTransform>();
            ftue.selcetSecondaryWeapon = loadout.weaponButton[1].GetComponent<RectTransform>();
            // The upgrade step points at card 0's upgrade button, which starts hidden.
            ftue.upgrade = loadout.weaponButton[0].upgradeButton.GetComponent<RectTransform>();
            ftue.UnSelctPrimaryWeapon = primary.GetComponent<RectTransform>();
            ftue.unSlecleSecondaryWeapon = secondary.GetComponent<RectTransform>();
            ftue.playButton = loadout.startButton.GetComponent<RectTransform>();
            ftue.grenadeButton = grenade.GetComponent<RectTransform>();
            // The lookup starts from the upgrade button's parent, the upgrade panel, to reach its
            // Back button.
            ftue.UpgradeBackpanel = Build.Find(upgrade.upgradeButton.transform.parent, "UpgradeBackButton").GetComponent<RectTransform>();
        }

        static void HeistShopScreen(Transform canvas)
        {
            // InventoryDataManager is a top-level object, not a child of the canvas.
            InventoryDataManager inventory = Build.Add<InventoryDataManager>("InventoryDataManager");
            Transform screen = Build.Find(canvas, "HeistShopScreen");
            ShopManager shop = screen.gameObject.AddComponent<ShopManager>();
            ShopManager.UIItems ui = new ShopManager.UIItems();
            shop.uIItems = ui;

            ui.inventoryContainers = new GameObject[ShopTabs.Length];
            // Item runs across all categories: tab 0 gets ShopItem0 and ShopItem1, tab 1 gets 2
            // and 3, and tab 2 gets 4 and 5.
            int item = 0;
            for (int c = 0; c < ShopTabs.Length; c++)
            {
                Inventory category = new Inventory { inventoryName = ShopTabs[c] };
                ShopManager.InventoryItemsSprite sprites = new ShopManager.InventoryItemsSprite { inventoryName = ShopTabs[c] };
                // The item assets and their sprites are added in the same pass, so
                // inventoryItem[j] and inventoryItemSprites[j] stay paired.
                for (int j = 0; j < 2; j++, item++)
                {
                    category.inventoryItem.Add(Build.Asset<InventoryItem>("ShopItem" + item));
                    sprites.inventoryItemSprites.Add(Build.Blank("ShopItem" + item));
                }
                inventory.inventory.Add(category);
                ui.itemsSprites.Add(sprites);
                // Tab copies c so each tab listener keeps its own index, not the final loop value.
                int tab = c;
                Build.Tap("Shop" + ShopTabs[c] + "Tab", screen, ShopTabs[c], () => shop.ChangeInventory(tab));
                // The list: its first grandchild holds the item buttons.
                GameObject list = Build.Go("Shop" + ShopTabs[c] + "List", screen);
                // This builds List, then Viewport, then Content, so Content is the list's first
                // grandchild. The list object is stored as the container.
                Build.Go("Shop" + ShopTabs[c] + "Content", Build.Go("Shop" + ShopTabs[c] + "Viewport", list.transform).transform);
                ui.inventoryContainers[c] = list;
            }

            ui.weponName = Build.Text("ShopItemNameText", screen);
            ui.weponDiscrptionText = Build.Text("ShopItemDescriptionText", screen);
            ui.priceText = Build.Text("ShopPriceText", screen);
            ui.primaryWeaponImage = Build.Image("ShopPrimaryImage", screen);
            ui.seconadaryWeaponImage = Build.Image("ShopSecondaryImage", screen);
            ui.buyButton = Build.Tap("ShopBuyButton", screen, "Buy", shop.BuyWeapon).gameObject;
            ui.buyButton.SetActive(false);
            // The out parameter writes the three labels straight into specsBarsText.
            ui.specsBarSlider = HeistBars("ShopBar", screen, out ui.specsBarsText);

            ui.upgradePanel = Build.Go("ShopUpgradePanel", screen, false);
            Build.Tap("ShopUpgradeButton", screen, "Upgrade", () => ui.upgradePanel.SetActive(true));
            ui.upGradePanelSpecsBars = HeistBars("ShopUpgradeBar", ui.upgradePanel.transform, out ui.upGradePanelSpecsBarsText);
            // upgradeTexts is an empty array, not null.
            ui.upgradeTexts = new Text[0];
            for (int k = 0; k < 3; k++)
            {
                // Id copies k so each plus button passes its own upgrade index, 0 to 2.
                int id = k;
                Build.Tap("ShopUpgrade" + (k + 1) + "Button", ui.upgradePanel.transform, "+", () => shop.UpGrade(id));
            }
            Build.Tap("ShopUpgradeCloseButton", ui.upgradePanel.transform, "X", () => ui.upgradePanel.SetActive(false));

            ui.purchaseDialog = Build.Go("ShopPurchaseDialog", screen, false);
            Build.Text("ShopPurchaseText", ui.purchaseDialog.transform, "Buy this item?");
            // Yes runs BuyButtonYesFun first and then closes the dialog.
            Build.Tap("ShopBuyYesButton", ui.purchaseDialog.transform, "Yes", () => { shop.BuyButtonYesFun(); ui.purchaseDialog.SetActive(false); });
            Build.Tap("ShopBuyNoButton", ui.purchaseDialog.transform, "No", () => ui.purchaseDialog.SetActive(false));
            // Being a HeistPanel, the dialog comes with its own OK button that hides it.
            ui.notEnoughCashDialog = HeistPanel("ShopNotEnoughCashDialog", screen, "Not enough coins");

            // The item button prefab (ButtonScript wires its own click).
            Button prefab = Build.Button("ShopItemButton", null);
            ButtonScript bs = prefab.gameObject.AddComponent<ButtonScript>();
            // bgImage is the prefab's own Image.
            bs.bgImage = prefab.GetComponent<Image>();
            bs.itemText = Build.Text("ShopItemButtonText", prefab.transform);
            bs.lockedSprite = Build.Image("ShopItemLockedImage", prefab.transform);
            ui.buttonPrefab = Build.Prefab(prefab);
        }

        // Three stat bars (0..10) with their labels.
        static Slider[] HeistBars(string name, Transform parent, out Text[] labels)
        {
            Slider[] bars = new Slider[3];
            labels = new Text[3];
            for (int k = 0; k < 3; k++)
            {
                bars[k] = Build.Slider(name + (k + 1), parent);
                // Only maxValue is set here. Unity's Slider clamps to it, so a stat of 12 shows as
                // a full bar at 10.
                bars[k].maxValue = 10;
                labels[k] = Build.Text(name + (k + 1) + "Text", parent);
            }
            return bars;
        }
    }
}
