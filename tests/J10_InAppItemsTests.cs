/*
 * Tests the in-app store against a billing object that reports every request as unpaid, so taps
 * alone unlock nothing. Purchases are then completed by calling the billing success callback
 * directly, as billing itself would. The test checks the weapon, chapter and coin unlocks, and
 * which panels and buy buttons are visible afterwards. The second test buys the unlock-everything
 * item while the store is open.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J10_InAppItemsTests : GameTest
    {
        [Fact]
        public void J10_InAppItems()
        {
            Load("MainMenuScene");
            IAPMainMenu iap = Find<IAPMainMenu>("HeistIAP");

            // Every buy goes to billing, which answers unpaid: nothing unlocks.
            string output = Printed(() =>
            {
                Do("tap StartButton");
                Do("tap LoadOutButton");
                Do("tap PistolUpgradeButton");
                Do("tap FullUpgradeButton");
                Do("tap UnlockAllGunsOfferButton");
                Do("tap StoreButton");
                Do("tap BuyUnlockAllGunsButton");
                Do("tap RestoreButton");
            });
            Assert.Contains("purchase of com.polygon.upgradefullgun1 asked; not paid", output);
            // Splitting on the message and subtracting one counts its occurrences: the offer
            // button and the store's buy button both request the same item, so exactly two are
            // expected.
            Assert.Equal(2, output.Split("purchase of com.polygon.unlockallguns asked; not paid").Length - 1);
            Assert.Contains("restore purchases asked", output);
            Assert.False(iap.weaponsData.All(w => w.isWeaponUnlocked));
            Assert.Equal(0, iap.weaponsData[0].weaponLevel);

            // A completed purchase (only billing calls this) unlocks; owned items hide their buy buttons.
            InAppConsoli billing = Find<InAppConsoli>("InAppConsoli");
            // A completed full upgrade takes the first weapon from level 0, checked above, to
            // level 9.
            billing.onSuccess("Gun", "com.polygon.upgradefullgun1", 1);
            Assert.Equal(9, iap.weaponsData[0].weaponLevel);
            Assert.True(Shown("WeaponUpgradedPanel"));
            billing.onSuccess("Guns", "com.polygon.unlockallguns", 1);
            // Two frames pass so the unlock flags can reach the panels and buttons before they are
            // checked.
            Host.RunFrames(2);
            Assert.True(iap.weaponsData.All(w => w.isWeaponUnlocked));
            Assert.True(Shown("UnlockAllGunsPanel"));
            Assert.False(Shown("BuyUnlockAllGunsButton"));
            Assert.False(Shown("UnlockAllGunsOfferButton"));

            // The test SKU is refused in a release build.
            billing.onSuccess("Test", "android.test.purchased", 0);
            // The pref stays 0, so this success call must leave the unlock-all flag unset.
            Assert.Equal(0, PlayerPrefs.GetInt("UnlockAll"));

            billing.onSuccess("Levels", "com.polygon.unlockLevels", 1);
            Assert.True(iap.chapterData.All(c => c.isChpaterUnlocked && c.chapterStages.All(s => s.stageUnlocked)));
            billing.onSuccess("Gold", "com.polygon.goldcoins1", 1);
            Host.RunFrames(2);
            Assert.Equal("1100", Find<Text>("GoldText").text);
        }

        [Fact]
        public void J10_UnlockEverythingFromFreshMenu()
        {
            // Bought in the store with no upgrade panel opened yet: every weapon unlocked and fully
            // upgraded, and the open store's rows follow the flags at once.
            Load("MainMenuScene");
            IAPMainMenu iap = Find<IAPMainMenu>("HeistIAP");
            Do("tap StoreButton");
            Do("tap BuyUnlockAllButton");
            Find<InAppConsoli>("InAppConsoli").onSuccess("All", "com.polygon.unlockallgame", 1);
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));
            Assert.True(iap.weaponsData.All(w => w.isWeaponUnlocked));
            // Every weapon must end at level 9 with 10 upgrades, the same result as a full
            // upgrade, even though no upgrade panel was ever opened to prepare the data.
            Assert.True(iap.weaponsData.All(w => w.weaponLevel == 9 && w.currentUpgrades == 10));
            Assert.True(Shown("UnlockEverythingPanel"));
            Assert.False(Shown("BuyRemoveAdsButton"));
            // Remove-ads is part of the bundle, so its buy button hides along with the bundle's
            // own button while the store stays open.
            Assert.False(Shown("BuyUnlockAllButton"));
        }
    }
}
