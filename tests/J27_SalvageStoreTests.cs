using System.IO;
using LorneVex;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J27_SalvageStoreTests : GameTest
    {
        [Fact]
        public void J27_SalvageStore()
        {
            File.WriteAllText(PlayerFile, "{\"silverCoins\":1000,\"totalEnergy\":20}");
            PlayerPrefs.SetInt("MainMenuFTUCompleted", 1);
            Load("MainMenuScene");
            Do("tap StartButton");
            Do("tap LoadOutButton");
            Do("tap StoryModeButton");
            Do("tap SideSalvageButton");
            VirtualCurrencyManager silver = VirtualCurrencyManager.instance;

            // Parts: paid, added, and the price grows by its factor.
            Do("tap Rocket Launcher");
            WeaponsPartsUIManager parts = Find("SalvageList").transform.GetChild(1).GetComponent<WeaponsPartsUIManager>();
            Assert.Equal("5/10", parts.weaponPartsText.text);
            Assert.Equal("150", parts.weaponPartsPriceText.text);
            Assert.Equal(900, silver.currentSilver);

            // A boost: price grows, up to its max quantity, then no more is bought. Heist grenades
            // bought around it keep it: both spend the one save.
            Do("tap LoadOutButton");
            Do("tap GrenadeButton");
            Do("tap SideSalvageButton");
            BoostItemUIManager boost = Find<BoostItemUIManager>("BoostItem(Clone)");
            Do("tap " + boost.boostNameText.text);
            Assert.Equal("2/3", boost.boostQuantityText.text);
            Assert.Equal("120", boost.boostPriceText.text);
            Do("tap " + boost.boostNameText.text);
            Do("tap " + boost.boostNameText.text);
            Assert.Equal("3/3", boost.boostQuantityText.text);
            Do("tap LoadOutButton");
            Do("tap GrenadeButton");
            Assert.Equal(1280, Saved().silverCoins);
            Assert.Equal(1280, silver.currentSilver);

            // Short of silver: the silver panel opens, nothing is bought.
            Do("tap SideSalvageButton");
            silver.SubtractSilverCurrency(1200);
            Do("tap Rocket Launcher");
            Assert.True(Shown("SilverPanel"));
            Assert.Equal("5/10", parts.weaponPartsText.text);
            Assert.Equal(80, silver.currentSilver);
            Assert.Empty(Host.Errors);
        }
    }
}
