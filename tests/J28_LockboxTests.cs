/*
 * Buys both lockbox kinds from the story-mode side panel through the shared currency and inventory
 * singletons. The boost box pays out a boost at once and adds silver after a delay. When gold is
 * short, the parts box opens the gold panel instead. After a gold purchase is completed through
 * the billing callback, the parts box succeeds.
 */
using System;
using System.IO;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J28_LockboxTests : GameTest
    {
        [Fact]
        public void J28_Lockboxes()
        {
            File.WriteAllText(PlayerFile, "{\"goldenCoins\":60,\"totalEnergy\":20}");
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Do("tap SideLockboxButton");
            WeaponsInventoryManager inventory = WeaponsInventoryManager.instance;
            VirtualCurrencyManager currency = VirtualCurrencyManager.instance;

            // The boost box: a boost at once, silver three seconds later.
            Do("tap BuyItemLockboxButton");
            Assert.True(Shown("ItemLockboxRewardPanel"));
            // The box costs 50 gold: the file starts at 60 and 10 remain, and the manager and the
            // label must agree.
            Assert.Equal(10, currency.currentGold);
            Assert.Equal("10", Find<Text>("GoldText").text);
            Assert.Equal(3, inventory.GetBoostsCount(1) + inventory.GetBoostsCount(3));
            // The close button stays hidden until the delayed silver reward appears, so the box
            // cannot be dismissed early.
            Assert.False(Shown("ItemRewardCloseButton"));
            Do("wait 3");
            Assert.Equal("Silver", Text("ItemRewardNameText"));
            Assert.Equal(Convert.ToInt32(Text("ItemRewardQuantityText")), currency.currentSilver);
            Do("tap ItemRewardCloseButton");

            // The parts box: short of gold opens the gold panel; with gold bought in the heist
            // store (only billing calls this), one part.
            Do("tap BuyPartsLockboxButton");
            Assert.True(Shown("GoldPanel") && !Shown("PartsLockboxRewardPanel"));
            Do("tap GoldCloseButton");
            Find<InAppConsoli>("InAppConsoli").onSuccess("Gold", "com.polygon.goldcoins1", 1);
            Do("tap BuyPartsLockboxButton");
            Assert.True(Shown("PartsLockboxRewardPanel"));
            // 960 is what remains after the gold pack is added and the parts box price is taken.
            Assert.Equal(960, currency.currentGold);
            Weapon weapon = inventory.GetNonConsumableWeaponByName(Text("PartsRewardNameText"));
            // Weapon 1 is expected at 6 parts and any other weapon at 1, so weapon 1 is taken to
            // hold five parts before this single part lands.
            Assert.Equal(weapon.ID == 1 ? 6 : 1, weapon.weaponLevelsArray[0].currentParts);
            Assert.Empty(Host.Errors);
        }
    }
}
