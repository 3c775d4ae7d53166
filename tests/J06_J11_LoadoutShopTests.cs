/*
 * Each test writes a player save file and opens the heist chapter screen through Menu. It then
 * drives the loadout, weapon upgrade, shop and grenade buttons and checks both the on-screen texts
 * and the file read back through Saved. Coins are checked after purchases so that each price and
 * each refusal is pinned to a number. The loadout test also checks the energy cost of starting a
 * stage and the scene switch that follows. Menu comes first in every test, since the scene reads
 * the file and preferences when it loads.
 */
using System;
using System.IO;
using BayatGames.SaveGamePro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The heist menu's loadout, weapon upgrade panel, shop and grenades.
    public class J06_J11_LoadoutShopTests : GameTest
    {

        // The player file as a save holds it, the menu tutorial done, no time away.
        void Menu(PlayerData data)
        {
            // The file is written before Load so the menu starts from this data; fields the caller
            // leaves unset keep PlayerData's own initial values.
            File.WriteAllText(PlayerFile, JsonUtility.ToJson(data));
            // Marks the menu tutorial as done, so the menu opens without the highlighted steps of
            // the menu tutorial test.
            PlayerPrefs.SetInt("MainMenuFTUCompleted", 1);
            // A previous time of now means no time away, so no energy is added when the menu
            // loads.
            SaveGame.Save("PreviousTime", DateTime.Now);
            Load("MainMenuScene");
            Do("tap StartButton");
        }

        [Fact]
        public void J06_Loadout()
        {
            Menu(new PlayerData { goldenCoins = 500, totalEnergy = 2 });
            Do("tap Chapter1Stage1Button");
            Do("tap LockAndLoadButton");
            Assert.Equal(9, Find("WeaponCards").transform.childCount); // nine guns; the grenade is apart
            Assert.Equal("Pistol", Find<Text>("RecommendedWeaponText").text);
            Assert.Equal("Weapon Level 1+", Find<Text>("RecommendedLevelText").text);
            // The start tap is refused at this point, before any weapon card has been tapped.
            Assert.False(Example.Program.Run("tap LoadoutStartButton"));

            Do("tap PistolCard");
            Do("tap UziBuyButton");
            // The Uzi costs 100 gold: 500 becomes 400, both in the file and in the gold text.
            Assert.Equal(400, Saved().goldenCoins);
            Assert.Equal("400", Find<Text>("GoldText").text);
            // Buying a weapon already owned is refused.
            Assert.False(Example.Program.Run("tap UziBuyButton"));
            // 400 gold buys the Sniper; the Scar (350) is then refused.
            Do("tap SniperBuyButton");
            Do("tap ScarBuyButton");
            Assert.True(Shown("NotEnoughCoinsPanel"));
            Assert.Equal(0, Saved().goldenCoins);
            Do("tap UziCard");
            // The Pistol took the primary slot first and the Uzi now fills the secondary, so both
            // slot images show.
            Assert.True(Shown("PrimaryWeaponImage") && Shown("SecondaryWeaponImage"));
            Do("tap PrimarySlotButton");
            // Tapping the primary slot empties it and leaves the Uzi in the secondary.
            Assert.True(Shown("NoPrimaryWeaponText"));
            Do("tap RevolverCard");
            // The Revolver (index 1) goes into the emptied primary slot, while the Uzi (index 2)
            // stays secondary.
            Assert.Equal(1, WeaponLoadOutManager.primaryWeaponIndex);
            Assert.Equal(2, WeaponLoadOutManager.secondaryWeaponIndex);

            // A new stage costs 3: 2 is too little.
            Do("tap LoadoutStartButton");
            Assert.True(Shown("NotEnoughEnergyDialog"));
            // The refusal spends nothing, so the saved energy is unchanged.
            Assert.Equal(2, Saved().totalEnergy);

            // A cleared stage costs 1.
            Find<ChaptersManager>("Chapter1").chapterData.chapterStages[0].isStageCompleted = true;
            Host.RunFrames(1);
            Do("tap LoadoutStartButton");
            Assert.False(Example.Program.Run("tap LoadoutStartButton")); // not again in the wait
            Assert.Equal(1, Saved().totalEnergy);
            // The scene changes after a short delay; 1.2 s covers it.
            Host.RunSeconds(1.2f);
            Assert.Equal("GamePlayScene", SceneManager.GetActiveScene().name);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J06_LockedOrThirdWeaponTakesNoSlot()
        {
            Menu(new PlayerData { goldenCoins = 500 });
            // Here the loadout opens straight from LoadOutButton rather than through a stage card.
            Do("tap LoadOutButton");
            // A locked card fills no slot.
            Do("tap UziCard");
            Assert.True(Shown("NoPrimaryWeaponText"));
            Assert.False(Shown("PrimaryWeaponImage"));

            // With both slots filled, a third weapon changes neither.
            Do("tap PistolCard");
            Do("tap RevolverCard");
            Do("tap UziBuyButton");
            Do("tap UziCard");
            // The Revolver, tapped second, holds the secondary slot (index 1); the Uzi does not
            // replace it, though its card stays tappable.
            Assert.Equal(1, WeaponLoadOutManager.secondaryWeaponIndex);
            Assert.True(Find<Button>("UziCard").interactable);
        }

        [Fact]
        public void J07_WeaponUpgrade()
        {
            Menu(new PlayerData { silverCoins = 2360, totalEnergy = 20 });
            Do("tap LoadOutButton");
            Do("tap PistolUpgradeButton");
            Host.RunSeconds(1);
            // A new Pistol starts at step 0 of 10, with a first price of 50 and damage 20.
            Assert.Equal("0 / 10", Find<Text>("UpgradeProgressText").text);
            Assert.Equal("50", Find<Text>("UpgradePriceText").text);
            Assert.Equal(20, Find<Slider>("DamageSlider").value);

            // Ten steps from 2360 silver cost 2300 in total, leaving 60, and raise damage from 20
            // to 38.
            for (int i = 0; i < 10; i++) Do("tap WeaponUpgradeButton");
            Host.RunSeconds(1);
            Assert.Equal("10 / 10", Find<Text>("UpgradeProgressText").text);
            Assert.Equal(38, Find<Slider>("DamageSlider").value);
            Assert.Equal("Level 10 / 10", Find<Text>("PistolLevelText").text);
            Assert.Equal(2360 - 2300, Saved().silverCoins);
            // At 10 / 10 a further upgrade is refused.
            Assert.False(Example.Program.Run("tap WeaponUpgradeButton"));

            // 60 left: the Revolver's first step (50) is paid, the next refused.
            Do("tap UpgradeBackButton");
            Do("tap RevolverUpgradeButton");
            Do("tap WeaponUpgradeButton");
            Do("tap WeaponUpgradeButton");
            Assert.True(Shown("NotEnoughCoinsPanel"));
            // The refusal spends nothing: the file keeps the 10 left after the first Revolver
            // step.
            Assert.Equal(10, Saved().silverCoins);
        }

        [Fact]
        public void J08_Shop()
        {
            Menu(new PlayerData { silverCoins = 1000 });
            Do("tap ShopButton");
            // After 1.5 s the shop shows the primary tab's first item, the Rifle, with its first
            // bar at 3 or more.
            Host.RunSeconds(1.5f);
            Assert.Equal("Rifle", Find<Text>("ShopItemNameText").text);
            Assert.True(Find<Slider>("ShopBar1").value >= 3);

            Do("tap ShopSecondaryTab");
            Assert.Equal("Pistol", Find<Text>("ShopItemNameText").text);
            // The Magnum is the second entry of the secondary tab; its second child shows before
            // purchase and is hidden after it.
            GameObject magnum = Find("ShopSecondaryContent").transform.GetChild(1).gameObject;
            Assert.True(magnum.transform.GetChild(1).gameObject.activeSelf);
            Do("tap Magnum");
            Assert.Equal("400", Find<Text>("ShopPriceText").text);

            // A grenade bought meanwhile stays: the shop spends the save the menu shares.
            Do("tap LoadOutButton");
            Do("tap GrenadeButton");
            Do("tap ShopButton");
            Do("tap ShopUpgradeButton");
            Do("tap ShopUpgrade1Button");
            // The file read back holds both the upgrade and the grenade bought in the loadout, so
            // neither purchase overwrote the other.
            Assert.Equal(1200, Saved().silverCoins);
            Assert.Equal(1, Saved().totalGrandes);
            Assert.Equal("1200", Find<Text>("SilverText").text);

            Do("tap ShopBuyButton");
            Assert.True(Shown("ShopPurchaseDialog"));
            Do("tap ShopBuyYesButton");
            Assert.False(magnum.transform.GetChild(1).gameObject.activeSelf);
            // The purchase marks inventory[1].inventoryItem[1], the Magnum, as unlocked.
            Assert.True(InventoryDataManager.Instance.inventory[1].inventoryItem[1].isItemUnlocked);

            // Another tab shows its own first item.
            Do("tap ShopPrimaryTab");
            Assert.Equal("Rifle", Find<Text>("ShopItemNameText").text);
        }

        [Fact]
        public void J08_ShopUpgradeCappedAndAbovePrice()
        {
            Menu(new PlayerData { silverCoins = 900 });
            Do("tap ShopButton");
            Do("tap ShopUpgradeButton");
            // Three steps (100, 200, 300); the fourth is refused at the cap.
            for (int i = 0; i < 4; i++) Do("tap ShopUpgrade1Button");
            // 900 − 100 − 200 − 300 = 300 after three steps; the fourth tap spends nothing.
            Assert.Equal(300, Saved().silverCoins);
            // 200 coins do not pay a 200 step: more than the price is needed.
            Do("tap ShopUpgrade2Button");
            Do("tap ShopUpgrade2Button");
            // The first tap pays 100 (300 → 200); the second step costs 200 and is refused with
            // exactly 200 left.
            Assert.Equal(200, Saved().silverCoins);
            InventoryItem rifle = InventoryDataManager.Instance.inventory[0].inventoryItem[0];
            // The upgrade counts confirm three steps on the first stat and one on the second.
            Assert.Equal(3, rifle.upgrades[0].currentUpgradeCount);
            Assert.Equal(1, rifle.upgrades[1].currentUpgradeCount);
        }

        [Fact]
        public void J08_ShopBuyShortOfCoins()
        {
            Menu(new PlayerData { silverCoins = 300 });
            Do("tap ShopButton");
            Do("tap Carbine");
            Assert.Equal("400", Find<Text>("ShopPriceText").text);
            Do("tap ShopBuyButton");
            // 300 silver is short of the Carbine's 400, so the not-enough dialog opens instead of
            // the purchase dialog and the item stays locked.
            Assert.True(Shown("ShopNotEnoughCashDialog"));
            Assert.False(Shown("ShopPurchaseDialog"));
            Assert.False(InventoryDataManager.Instance.inventory[0].inventoryItem[1].isItemUnlocked);
        }

        [Fact]
        public void J11_Grenades()
        {
            Menu(new PlayerData { silverCoins = 1000, totalGrandes = 3 });
            Do("tap LoadOutButton");
            Do("tap GrenadeButton");
            // One grenade bought from the loadout takes the 3 saved to 4, both on screen and in
            // the file.
            Assert.Equal("4", Find<Text>("GrenadeCountText").text);
            Assert.Equal(4, Saved().totalGrandes);
            // The silver text must equal the saved silver after the purchase, whatever the grenade
            // costs.
            Assert.Equal("" + Saved().silverCoins, Find<Text>("SilverText").text);
        }
    }
}
