// MainMenuScene's LorneVex inventory, in the panels BuildLorneVexMenu (s3a) made: the kept
// WeaponsInventoryManager with its five data assets, the weapons screen and detail, the boosts
// screen, the loadout, the salvage store, both lockboxes and the loot bag, with their row prefabs.
//
// Names (tap the buttons, panels print). Rows made from a prefab share their names: tap them by the
// text they show (a weapon's or boost's name), e.g. "tap Rocket Launcher".
//   WeaponsPanel > WeaponsTabs: WeaponsHeadingText
//   WeaponsPanel > WeaponsTabPanel > WeaponsList: per chapter a ChapterHeading and ChapterWeapons
//     with a WeaponCard per weapon (tap it by weapon name: opens the detail)
//   WeaponDetailPanel > WeaponDetail: DetailNameText, DetailLevelText, DetailDamageText,
//     DetailFireRateText, DetailReloadText, DetailMagazineText, UpgradeProgress (DetailPartsText),
//     BuildWeaponButton, UpgradeWeaponButton (UpgradeCostText), GetPartsButton, DetailBackButton
//   WeaponsPanel > BoostsPanel > BoostsList: per weapon with boosts a BoostHeading and WeaponBoosts
//     with a BoostRow per boost
//   WeaponSelectionPanel: LoadoutList (a LoadoutItem per built weapon: tap it by weapon name),
//     PrimarySlot, SecondarySlot (a SlotWeapon each: BoostCountText, BoostButton), SelectWeaponsText
//   StorePanel > SalvagePanel > SalvageList: a PartsItem for weapons 1 and 2 and a BoostItem (tap
//     them by the weapon's or boost's name to buy)
//   StorePanel > LockboxPanel: ItemLockbox (BuyItemLockboxButton), PartsLockbox
//     (BuyPartsLockboxButton), LootBagButton
//   ItemLockboxRewardPanel > ItemReward > RewardItem (ItemRewardNameText, ItemRewardQuantityText);
//     its done button is ItemRewardCloseButton
//   PartsLockboxRewardPanel > PartsReward (PartsRewardNameText, PartsRewardQuantityText)
//   LootBagPanel > LootBag: LootBagOffer (LootPartNameText, LootPartCountText, LootBoostNameText,
//     LootBoostQuantityText, LootSilverNameText, LootSilverAmountText, LootSilverNowText,
//     OpenLootBagButton), LootBagReward (LootRewardNameText, LootRewardQuantityText, LootBagCloseButton)
using DG.Tweening;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static partial void BuildLorneVexInventory(Transform canvas)
        {
            MainMenuManager menu = canvas.GetComponent<MainMenuManager>();

            // Made first, so it is awake before the screens below read it.
            WeaponsInventoryManager inventory = Build.Add<WeaponsInventoryManager>("WeaponsInventoryManager");
            inventory.weapons = Build.Asset<LorneVex.WeaponScriptableObject>("Weapons");
            inventory.weaponParts = Build.Asset<WeaponPartsScriptableObject>("WeaponParts");
            inventory.weaponsUI = Build.Asset<WeaponsUIScriptableObject>("WeaponsUI");
            foreach (WeaponsUI ui in inventory.weaponsUI.weaponsUIArray)
            {
                ui.weaponImage = Build.Blank("Weapon" + ui.ID);
                ui.weaponBluePrint = Build.Blank("WeaponBlueprint" + ui.ID);
                ui.weaponPartsImage = Build.Blank("WeaponParts" + ui.ID);
            }
            inventory.boosts = Build.Asset<BoostsScriptableObject>("Boosts");
            inventory.boostsUI = Build.Asset<BoostsUIScriptableObject>("BoostsUI");
            foreach (BoostUI ui in inventory.boostsUI.boostsUIArray) ui.boostImage = Build.Blank("Boost" + ui.ID);

            TextMeshProUGUI heading = Build.Tmp("WeaponsHeadingText", Build.Find(canvas, "WeaponsTabs"));
            InvWeapons(Build.Find(canvas, "WeaponsTabPanel"), heading);
            InvDetail(Build.Find(canvas, "WeaponDetailPanel"), menu);
            InvBoosts(Build.Find(canvas, "BoostsPanel"), heading);
            InvLoadout(canvas, Build.Find(canvas, "WeaponSelectionPanel"));
            InvSalvage(Build.Find(canvas, "SalvagePanel"));
            InvLockboxes(canvas, Build.Find(canvas, "LockboxPanel"));
            InvLootBag(Build.Find(canvas, "LootBagPanel"), Build.Find(canvas, "LockboxPanel"));
        }

        // The weapons screen: a heading and a card list per chapter; a card opens the detail.
        static void InvWeapons(Transform panel, TextMeshProUGUI heading)
        {
            GameObject card = Build.Go("WeaponCard");
            WeaponsUIManager ui = card.AddComponent<WeaponsUIManager>();
            card.AddComponent<Image>();
            card.AddComponent<Button>().onClick.AddListener(ui.LoadWeaponDetails);
            ui.weaponImage = Build.Image("WeaponImage", card.transform);
            ui.weaponNameText = Build.Tmp("WeaponNameText", card.transform);
            ui.weaponLevelText = Build.Tmp("WeaponLevelText", card.transform);
            Transform bar = Build.Go("PartsBar", card.transform).transform;
            ui.weaponPartsProgressImage = Build.Image("PartsFill", bar);
            ui.weaponPartsText = Build.Tmp("WeaponPartsText", bar);

            GameObject view = Build.Go("ChapterWeapons");
            WeaponsViewManager viewManager = view.AddComponent<WeaponsViewManager>();
            viewManager.weaponContentPanel = view;
            viewManager.weaponPrefab = Build.Prefab(card);

            GameObject chapterHeading = Build.Go("ChapterHeading");
            Build.Tmp("ChapterHeadingText", chapterHeading.transform);

            WeaponsManager weapons = Build.Add<WeaponsManager>("WeaponsList", panel);
            weapons.weaponsPanel = weapons.gameObject;
            weapons.headingText = heading;
            weapons.weapontHeadingView = Build.Prefab(chapterHeading);
            weapons.weaponsViewItem = Build.Prefab(view);
        }

        // The detail of one weapon: stats, parts, and one action (build, upgrade or get parts).
        static void InvDetail(Transform panel, MainMenuManager menu)
        {
            WeaponsDetailUIManager detail = Build.Add<WeaponsDetailUIManager>("WeaponDetail", panel);
            Transform t = detail.transform;
            detail.weaponImage = Build.Image("DetailWeaponImage", t);
            detail.weaponNameText = Build.Tmp("DetailNameText", t);
            detail.weaponLevelText = Build.Tmp("DetailLevelText", t);
            detail.weaponDamageValueText = Build.Tmp("DetailDamageText", t);
            detail.weaponDamageProgressImage = Build.Image("DetailDamageBar", t);
            detail.weaponFireRateValueText = Build.Tmp("DetailFireRateText", t);
            detail.weaponFireRateProgressImage = Build.Image("DetailFireRateBar", t);
            detail.weaponReloadValueText = Build.Tmp("DetailReloadText", t);
            detail.weaponReloadProgressImage = Build.Image("DetailReloadBar", t);
            detail.weaponMagazineText = Build.Tmp("DetailMagazineText", t);
            detail.weaponMagazineProgressImage = Build.Image("DetailMagazineBar", t);
            detail.upgradeProgressPanel = Build.Go("UpgradeProgress", t);
            detail.weaponPartsText = Build.Tmp("DetailPartsText", detail.upgradeProgressPanel.transform);
            detail.weaponPartsProgressImage = Build.Image("DetailPartsBar", detail.upgradeProgressPanel.transform);
            detail.weaponBuildButton = Build.Tap("BuildWeaponButton", t, "Build", detail.BuildSelectedWeapon);
            detail.weaponUpgradeButton = Build.Tap("UpgradeWeaponButton", t, null, detail.UpgradeSelectedWeapon);
            detail.weaponUpgradeCostText = Build.Tmp("UpgradeCostText", detail.weaponUpgradeButton.transform);
            detail.weaponPartsButton = Build.Tap("GetPartsButton", t, "Get parts", menu.OpenStoreSalvageTab);
            foreach (Button b in new[] { detail.weaponBuildButton, detail.weaponUpgradeButton, detail.weaponPartsButton }) b.gameObject.SetActive(false);
            Build.Tap("DetailBackButton", t, "Back", menu.OpenWeaponsTab);
        }

        // The boosts screen: a heading and a boost list per weapon that has boosts.
        static void InvBoosts(Transform panel, TextMeshProUGUI heading)
        {
            GameObject row = Build.Go("BoostRow");
            BoostUIManager ui = row.AddComponent<BoostUIManager>();
            ui.boostImage = Build.Image("BoostImage", row.transform);
            ui.boostNameText = Build.Tmp("BoostNameText", row.transform);
            ui.boostDiscriptionText = Build.Tmp("BoostDescriptionText", row.transform);
            ui.boostQuantityText = Build.Tmp("BoostQuantityText", row.transform);
            ui.boostFillImage = Build.Image("BoostFill", row.transform);

            GameObject view = Build.Go("WeaponBoosts");
            BoostViewManager viewManager = view.AddComponent<BoostViewManager>();
            viewManager.boostsPanel = view;
            viewManager.weaponsBoostViewItem = Build.Prefab(row);

            GameObject boostHeading = Build.Go("BoostHeading");
            Build.Tmp("BoostHeadingText", boostHeading.transform);

            BoostManager boosts = Build.Add<BoostManager>("BoostsList", panel);
            boosts.boostsPanel = boosts.gameObject;
            boosts.headingText = heading;
            boosts.boostHeadingView = Build.Prefab(boostHeading);
            boosts.weaponsBoostViewItem = Build.Prefab(view);
        }

        // The loadout: built weapons listed, two slots. Its manager stands beside the panel, awake
        // from the start, since building a weapon adds it to the list at once.
        static void InvLoadout(Transform canvas, Transform panel)
        {
            GameObject item = Build.Go("LoadoutItem");
            WeaponsSelectionItemManager ui = item.AddComponent<WeaponsSelectionItemManager>();
            item.AddComponent<Image>();
            item.AddComponent<Button>().onClick.AddListener(ui.SelectWeapon);
            InvWeaponRow(ui, item.transform);

            GameObject slot = Build.Go("SlotWeapon");
            WeaponsPreviewItemManager preview = slot.AddComponent<WeaponsPreviewItemManager>();
            InvWeaponRow(preview, slot.transform);
            preview.boostCountText = Build.Tmp("BoostCountText", slot.transform);
            preview.boostButton = Build.Button("BoostButton", slot.transform);
            preview.boostText = Build.Tmp("BoostText", preview.boostButton.transform, "Boost");
            DOTweenAnimation fade = preview.boostButton.gameObject.AddComponent<DOTweenAnimation>();
            fade.animationType = DOTweenAnimation.AnimationType.Fade;
            fade.endValueFloat = 0.5f;
            fade.duration = 0.5f;
            fade.autoPlay = false;
            preview.fadeColor = new Color(1f, 1f, 1f, 0.5f);

            WeaponsSelectionViewManager selection = Build.Add<WeaponsSelectionViewManager>("WeaponsSelectionView", canvas);
            selection.weaponContentPanel = Build.Go("LoadoutList", panel);
            selection.primaryWeaponPanel = Build.Go("PrimarySlot", panel);
            selection.secondaryWeaponPanel = Build.Go("SecondarySlot", panel);
            selection.weaponsText = Build.Tmp("SelectWeaponsText", panel, "Select two weapons");
            selection.runButton = Build.Find(panel, "RunButton").GetComponent<Button>();
            selection.weaponSelectionItem = Build.Prefab(item);
            selection.weaponPreviewItem = Build.Prefab(slot);
        }

        static void InvWeaponRow(WeaponsSelectionItemManager ui, Transform t)
        {
            ui.weaponImage = Build.Image("WeaponImage", t);
            ui.weaponNameText = Build.Tmp("WeaponNameText", t);
            ui.weaponLevelText = Build.Tmp("WeaponLevelText", t);
            ui.weaponPartsProgressImage = Build.Image("PartsFill", t);
        }

        // The salvage store: parts of weapons 1 and 2 and one boost, each bought by tapping it.
        static void InvSalvage(Transform panel)
        {
            GameObject parts = Build.Go("PartsItem");
            WeaponsPartsUIManager partsUi = parts.AddComponent<WeaponsPartsUIManager>();
            parts.AddComponent<Image>();
            parts.AddComponent<Button>().onClick.AddListener(partsUi.UpgradeWeaponParts);
            partsUi.weaponPartsImage = Build.Image("PartsImage", parts.transform);
            partsUi.weaponNameText = Build.Tmp("PartsWeaponNameText", parts.transform);
            partsUi.weaponPartsToBuyText = Build.Tmp("PartsToBuyText", parts.transform);
            partsUi.weaponPartsText = Build.Tmp("PartsProgressText", parts.transform);
            partsUi.weaponPartsProgressImage = Build.Image("PartsFill", parts.transform);
            partsUi.weaponPartsPriceText = Build.Tmp("PartsPriceText", parts.transform);
            partsUi.weaponCurrencyImage = Build.Image("PartsSilverImage", parts.transform);

            GameObject boost = Build.Go("BoostItem");
            BoostItemUIManager boostUi = boost.AddComponent<BoostItemUIManager>();
            boost.AddComponent<Image>();
            boost.AddComponent<Button>().onClick.AddListener(boostUi.BuyWeaponBoosts);
            boostUi.boostImage = Build.Image("BoostImage", boost.transform);
            boostUi.boostNameText = Build.Tmp("BoostNameText", boost.transform);
            boostUi.boostToBuyText = Build.Tmp("BoostToBuyText", boost.transform);
            boostUi.boostQuantityText = Build.Tmp("BoostQuantityText", boost.transform);
            boostUi.boostProgressImage = Build.Image("BoostFill", boost.transform);
            boostUi.boostPriceText = Build.Tmp("BoostPriceText", boost.transform);

            StoreManager store = Build.Add<StoreManager>("SalvageList", panel);
            store.storeSalvageView = store.gameObject;
            store.weaponsPartsItem = Build.Prefab(parts);
            store.boostItem = Build.Prefab(boost);
        }

        // The lockbox tab (a boost-then-silver box and a weapon-parts box, bought with gold) and
        // the two reward panels the boxes open.
        static void InvLockboxes(Transform canvas, Transform panel)
        {
            ConsumablesLockboxUIManager itemBox = Build.Add<ConsumablesLockboxUIManager>("ItemLockbox", panel);
            Build.Text("ItemLockboxTitle", itemBox.transform, "Boost box");
            itemBox.boxItemsQuantityText = Build.Tmp("ItemLockboxQuantityText", itemBox.transform, "x2");
            itemBox.boxItemsPriceText = Build.Tmp("ItemLockboxPriceText", itemBox.transform);
            itemBox.boxVideoTimerText = Build.Tmp("ItemLockboxTimerText", itemBox.transform);
            Build.Tap("BuyItemLockboxButton", itemBox.transform, "Open", itemBox.BuyLockBox);

            NonConsumableLockboxUIManager partsBox = Build.Add<NonConsumableLockboxUIManager>("PartsLockbox", panel);
            Build.Text("PartsLockboxTitle", partsBox.transform, "Parts box");
            partsBox.boxItemsQuantityText = Build.Tmp("PartsLockboxQuantityText", partsBox.transform, "x1");
            partsBox.boxItemsPriceText = Build.Tmp("PartsLockboxPriceText", partsBox.transform);
            partsBox.boxVideoTimerText = Build.Tmp("PartsLockboxTimerText", partsBox.transform);
            Build.Tap("BuyPartsLockboxButton", partsBox.transform, "Open", partsBox.BuyLockBox);

            Transform itemPanel = Build.Find(canvas, "ItemLockboxRewardPanel");
            ConsumablesLockboxManager itemReward = Build.Add<ConsumablesLockboxManager>("ItemReward", itemPanel);
            itemReward.rewardUIPanel = Build.Go("RewardItem", itemReward.transform);
            itemReward.boxItemsNameText = Build.Tmp("ItemRewardNameText", itemReward.rewardUIPanel.transform);
            itemReward.boxItemsQuantityText = Build.Tmp("ItemRewardQuantityText", itemReward.rewardUIPanel.transform);
            itemReward.boxItemImage = Build.Image("ItemRewardImage", itemReward.rewardUIPanel.transform);
            itemReward.silverImageSprite = Build.Blank("Silver");
            itemReward.goldImageSprite = Build.Blank("Gold");
            itemReward.CoinsParticles = Build.Go("CoinsParticles", itemReward.transform, false);
            itemReward.doneButton = Build.Find(itemPanel, "ItemRewardCloseButton").GetComponent<Button>();

            NonConsumableLockboxManager partsReward = Build.Add<NonConsumableLockboxManager>("PartsReward", Build.Find(canvas, "PartsLockboxRewardPanel"));
            partsReward.boxItemsNameText = Build.Tmp("PartsRewardNameText", partsReward.transform);
            partsReward.boxItemsQuantityText = Build.Tmp("PartsRewardQuantityText", partsReward.transform);
            partsReward.boxItemImage = Build.Image("PartsRewardImage", partsReward.transform);
        }

        // The loot bag: a part, a boost and silver offered; the tap reveals one. It opens from the
        // lockbox tab and closes back to its offer.
        static void InvLootBag(Transform panel, Transform lockboxTab)
        {
            LootBagManager bag = Build.Add<LootBagManager>("LootBag", panel);
            bag.rewardTapPanel = Build.Go("LootBagOffer", bag.transform);
            Transform offer = bag.rewardTapPanel.transform;
            bag.weaponNameText = Build.Tmp("LootPartNameText", offer);
            bag.weaponPartsText = Build.Tmp("LootPartCountText", offer);
            bag.weaponPartsImage = Build.Image("LootPartImage", offer);
            bag.boostNameText = Build.Tmp("LootBoostNameText", offer);
            bag.boostQuantityText = Build.Tmp("LootBoostQuantityText", offer);
            bag.boostImage = Build.Image("LootBoostImage", offer);
            bag.currencyNameText = Build.Tmp("LootSilverNameText", offer, "Silver");
            bag.currencyAmountText = Build.Tmp("LootSilverAmountText", offer, "100");
            bag.currentCurrencyText = Build.Tmp("LootSilverNowText", offer);
            bag.currencyImage = Build.Image("LootSilverImage", offer);
            Build.Tap("OpenLootBagButton", offer, "Open", bag.GetReward);

            bag.rewardPanel = Build.Go("LootBagReward", bag.transform, false);
            Transform reward = bag.rewardPanel.transform;
            bag.rewardImage = Build.Image("LootRewardImage", reward);
            bag.rewardNameText = Build.Tmp("LootRewardNameText", reward);
            bag.rewardQuantityText = Build.Tmp("LootRewardQuantityText", reward);
            Button close = Build.Tap("LootBagCloseButton", reward, "Close", () => panel.gameObject.SetActive(false));
            close.onClick.AddListener(() => bag.rewardPanel.SetActive(false));
            close.onClick.AddListener(() => bag.rewardTapPanel.SetActive(true));

            Build.Tap("LootBagButton", lockboxTab, "Loot bag", () => panel.gameObject.SetActive(true));
        }
    }
}
