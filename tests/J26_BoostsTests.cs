/*
 * Checks the boosts screen: one heading per weapon, with a row for each boost and its quantity. It
 * then adds silver, buys a boost in the salvage store and reshows the screen to see a quantity
 * rise.
 */
using System.Linq;
using LorneVex;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J26_BoostsTests : GameTest
    {
        [Fact]
        public void J26_BoostsScreen()
        {
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Do("tap SideBoostsButton");
            Assert.Equal("Boosts", Find<TextMeshProUGUI>("WeaponsHeadingText").text);
            string[] headings = Find("BoostsList").GetComponentsInChildren<TextMeshProUGUI>().Where(t => t.name == "BoostHeadingText").Select(t => t.text).ToArray();
            Assert.Equal(new[] { "Gatling Gun", "Assault Rifle" }, headings);
            BoostUIManager[] rows = Find("BoostsList").GetComponentsInChildren<BoostUIManager>();
            Assert.Equal(new[] { "Damage Boost", "Reload Boost" }, rows.Select(r => r.boostNameText.text));
            Assert.Equal("1/3", rows[0].boostQuantityText.text);

            // A boost bought in the store shows when the screen is shown again.
            VirtualCurrencyManager.instance.AddSilverCurrency(100);
            Do("tap SideSalvageButton");
            // The first boost item in the store is tapped by its own displayed name.
            Do("tap " + Find<BoostItemUIManager>("BoostItem(Clone)").boostNameText.text);
            Do("tap SideBoostsButton");
            // Both sides are sorted, so the check holds whichever row got the boost; the same row
            // objects are read again after reshowing, so they must update in place.
            Assert.Equal(new[] { "2/3", "1/3" }.OrderBy(s => s), rows.Select(r => r.boostQuantityText.text).OrderBy(s => s));
            Assert.Empty(Host.Errors);
        }
    }
}
