using System.IO;
using LorneVex;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J29_LootBagTests : GameTest
    {
        static string Text(string name) => Find<TextMeshProUGUI>(name).text;

        [Fact]
        public void J29_LootBag()
        {
            File.WriteAllText(PlayerFile, "{\"silverCoins\":250,\"totalEnergy\":20}");
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Do("tap SideLockboxButton");
            Do("tap LootBagButton");
            Assert.True(Shown("LootBagOffer") && !Shown("LootBagReward"));
            Weapon weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByName(Text("LootPartNameText"));
            int parts = weapon.weaponLevelsArray[0].currentParts;
            Assert.Equal("5", Text("LootPartCountText"));
            Assert.Contains(Text("LootBoostNameText"), new[] { "Damage Boost", "Reload Boost" });
            Assert.Equal("250", Text("LootSilverNowText"));

            Do("tap OpenLootBagButton");
            Assert.True(Shown("LootBagReward") && !Shown("LootBagOffer"));
            string reward = Text("LootRewardNameText");
            int silver = VirtualCurrencyManager.instance.currentSilver;
            if (reward == "Silver") Assert.Equal(350, silver);
            else if (reward == weapon.weaponName) Assert.Equal(parts + 5, weapon.weaponLevelsArray[0].currentParts);
            else Assert.Equal(Text("LootBoostNameText"), reward);
            Assert.Equal(reward == "Silver" ? 350 : 250, silver);
            Assert.Empty(Host.Errors);
        }
    }
}
