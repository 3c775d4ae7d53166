using System.IO;
using System.Linq;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J24_WeaponsTests : GameTest
    {
        [Fact]
        public void J24_WeaponsScreenAndDetail()
        {
            File.WriteAllText(PlayerFile, "{\"silverCoins\":100,\"totalEnergy\":20}");
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Do("tap SideWeaponsButton");
            string[] headings = Host.AllObjects().Where(g => g.name == "ChapterHeadingText" && g.activeInHierarchy)
                .Select(g => g.GetComponent<TextMeshProUGUI>().text).ToArray();
            Assert.Equal(new[] { "Chapter 1", "Chapter 2" }, headings);

            // Detail of a built weapon with its parts: upgrade, first short of silver.
            Do("tap Gatling Gun");
            Assert.Equal("10/30", Text("DetailDamageText"));
            Assert.Equal("Upgrade - 200", Text("UpgradeCostText"));
            Do("tap UpgradeWeaponButton");
            Assert.True(Shown("SilverPanel"));
            Assert.Equal("LVL 1", Text("DetailLevelText"));
            Do("tap SilverCloseButton");

            // An unbuilt weapon short of parts shows no button, not the last weapon's Upgrade.
            Do("tap SideWeaponsButton");
            Do("tap Rocket Launcher");
            Assert.False(Shown("UpgradeWeaponButton") || Shown("BuildWeaponButton") || Shown("GetPartsButton"));

            // Silver bought in the heist store (only billing calls this) pays; both menus show the rest.
            Find<InAppConsoli>("InAppConsoli").onSuccess("Silver", "com.polygon.silvercoins1", 1);
            Do("tap SideWeaponsButton");
            Do("tap Gatling Gun");
            Do("tap UpgradeWeaponButton");
            Assert.Equal("LVL 2", Text("DetailLevelText"));
            Assert.Equal("20/30", Text("DetailDamageText"));
            Assert.Equal(900, VirtualCurrencyManager.instance.currentSilver);
            Assert.Equal("900", Find<Text>("SilverText").text);
            Assert.True(Shown("GetPartsButton") && !Shown("UpgradeWeaponButton"));

            // An unbuilt weapon: parts from the store, then build.
            Do("tap GetPartsButton");
            Do("tap Rocket Launcher");
            Do("tap Rocket Launcher");
            Do("tap SideWeaponsButton");
            Do("tap Rocket Launcher");
            Assert.Equal("LVL -", Text("DetailLevelText"));
            Do("tap BuildWeaponButton");
            Assert.Equal("LVL 1", Text("DetailLevelText"));
            Assert.Equal("0/10", Text("DetailPartsText"));
            Assert.True(WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(2).isBuild);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J24_WeaponAtMaxLevelOffersNothingMore()
        {
            // Gatling Gun up to its last level: no action button, no progress; its store card
            // refuses parts before the silver check (150 is short of 225).
            File.WriteAllText(PlayerFile, "{\"silverCoins\":1000,\"totalEnergy\":20}");
            Load("MainMenuScene");
            foreach (string name in new[] { "StoryModeButton", "SideWeaponsButton", "Gatling Gun", "UpgradeWeaponButton",
                "GetPartsButton", "Gatling Gun", "Gatling Gun", "SideWeaponsButton", "Gatling Gun", "UpgradeWeaponButton" }) Do("tap " + name);
            Assert.Equal("LVL 3", Text("DetailLevelText"));
            Assert.False(Shown("UpgradeWeaponButton") || Shown("GetPartsButton") || Shown("BuildWeaponButton") || Shown("UpgradeProgress"));

            Do("tap SideSalvageButton");
            Do("tap Gatling Gun");
            Assert.Equal("Max Level", Find("SalvageList").GetComponentInChildren<WeaponsPartsUIManager>().weaponPartsPriceText.text);
            Assert.Equal(150, VirtualCurrencyManager.instance.currentSilver);
            Assert.False(Shown("SilverPanel"));
            Assert.Empty(Host.Errors);
        }
    }
}
