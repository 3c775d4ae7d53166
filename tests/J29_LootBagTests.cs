/*
 * Opens the loot bag offer from the story-mode side panel with 250 silver. It checks that the
 * offer lists five parts, one boost named either Damage Boost or Reload Boost, and the current
 * silver. It then opens the bag with a fixed seed.
 */
using System.IO;
using LorneVex;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J29_LootBagTests : GameTest
    {
        [Fact]
        public void J29_LootBag()
        {
            File.WriteAllText(PlayerFile, "{\"silverCoins\":250,\"totalEnergy\":20}");
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Do("tap SideLockboxButton");
            Do("tap LootBagButton");
            Assert.True(Shown("LootBagOffer") && !Shown("LootBagReward"));
            Assert.Equal("5", Text("LootPartCountText"));
            Assert.Contains(Text("LootBoostNameText"), new[] { "Damage Boost", "Reload Boost" });
            Assert.Equal("250", Text("LootSilverNowText"));

            // The draw (seeded) falls on the boost: it is in the inventory, nothing else is granted.
            WeaponsInventoryManager inventory = WeaponsInventoryManager.instance;
            // Seeding Unity's random generator with 5 makes the draw land on the boost on every
            // run, which the checks below depend on.
            Random.InitState(5);
            Do("tap OpenLootBagButton");
            Assert.True(Shown("LootBagReward") && !Shown("LootBagOffer"));
            Assert.Equal(Text("LootBoostNameText"), Text("LootRewardNameText"));
            // Boosts of types 1 and 3 together must come to 3, and silver stays at 250, so no
            // silver was paid out alongside the boost.
            Assert.Equal(3, inventory.GetBoostsCount(1) + inventory.GetBoostsCount(3));
            Assert.Equal(250, VirtualCurrencyManager.instance.currentSilver);
            Assert.Empty(Host.Errors);
        }
    }
}
