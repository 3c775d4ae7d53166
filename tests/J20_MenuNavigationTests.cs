/*
 * Walks the main menu by taps and Escape presses, checking after each step which panels are shown
 * and hidden. Escape steps back from weapon selection through the stage card and chapters to the
 * main menu, while the side buttons jump between the store and weapons tabs. Console output is
 * redirected around the settings taps so the billing replies can be read. A purchase success is
 * then raised by hand and the scene reloaded to check that it persists.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J20_MenuNavigationTests : GameTest
    {
        [Fact]
        public void J20_MenuNavigation()
        {
            Load("MainMenuScene");
            Assert.True(Shown("MainMenuPanel"));
            // The side buttons panel belongs to the story screens, so it must stay hidden on the
            // main menu.
            Assert.False(Shown("SideButtonsPanel"));
            // On the main menu, Escape toggles the exit panel: the first press opens it and the
            // second closes it.
            Do("key Escape");
            Assert.True(Shown("GameExitPanel"));
            Do("key Escape");
            Assert.False(Shown("GameExitPanel"));

            // Story, stage card, weapon selection: one panel at a time.
            Do("tap StoryModeButton");
            Assert.True(Shown("ChaptersPanel") && Shown("SideButtonsPanel"));
            Assert.False(Shown("MainMenuPanel"));
            Do("tap C1Stage1Button");
            Do("tap ChooseWeaponsButton");
            Assert.True(Shown("WeaponSelectionPanel"));
            // Weapon selection replaces both earlier screens, so at most one story panel is ever
            // shown.
            Assert.False(Shown("StagePanel") || Shown("ChaptersPanel"));

            // Store and weapons tabs: children 1 and 2 switch.
            Do("tap SideSalvageButton");
            Assert.True(Shown("SalvagePanel") && !Shown("LockboxPanel") && !Shown("WeaponSelectionPanel"));
            Do("tap LockboxTabButton");
            Assert.True(Shown("LockboxPanel") && !Shown("SalvagePanel"));
            // The store heading follows the tab, so switching to the lockbox must also change its
            // text.
            Assert.Equal("LockBox", Find<TextMeshProUGUI>("StoreTabHeadingText").text);
            Do("tap SideBoostsButton");
            Assert.True(Shown("BoostsPanel") && !Shown("WeaponsTabPanel") && !Shown("StorePanel"));
            Do("tap WeaponsTabButton");
            Assert.True(Shown("WeaponsTabPanel") && !Shown("BoostsPanel"));

            // Story returns to the state's screen; Escape steps back to the main menu.
            Do("tap SideStoryButton");
            // The Story side button returns to weapon selection, the last story screen reached,
            // not to the chapters.
            Assert.True(Shown("WeaponSelectionPanel"));
            Do("key Escape");
            Assert.True(Shown("StagePanel"));
            Do("key Escape");
            Assert.True(Shown("ChaptersPanel"));
            Do("key Escape");
            Assert.True(Shown("MainMenuPanel") && !Shown("SideButtonsPanel"));

            // Overlays open over the menu.
            Do("tap SilverPlusButton");
            Do("tap GoldPlusButton");
            Do("tap EnergyPlusButton");
            // All three overlays open together and leave the main menu shown beneath them.
            Assert.True(Shown("SilverPanel") && Shown("GoldPanel") && Shown("EnergyPanel") && Shown("MainMenuPanel"));
            Do("tap SilverCloseButton");
            Do("tap GoldCloseButton");
            Do("tap EnergyCloseButton");
            Assert.False(Shown("SilverPanel") || Shown("GoldPanel") || Shown("EnergyPanel"));

            // Settings replaces the menu; Restore and Remove ads ask billing, which answers unpaid.
            TextWriter console = Console.Out;
            StringWriter billing = new StringWriter();
            Console.SetOut(billing);
            Do("tap SettingsButton");
            Assert.True(Shown("SettingsPanel") && !Shown("MainMenuPanel"));
            Do("tap RestorePurchasesButton");
            Do("tap SettingsCloseButton");
            Do("tap RemoveAdsButton");
            Console.SetOut(console);
            Assert.Contains("restore purchases asked", billing.ToString());
            Assert.Contains("purchase of com.polygon.removeads asked; not paid", billing.ToString());
            // Billing answers unpaid, so the remove ads button must still be shown.
            Assert.True(Shown("MainMenuPanel") && Shown("RemoveAdsButton"));

            // Remove ads bought (only billing calls this): the button is hidden from the next visit on.
            Find<InAppConsoli>("InAppConsoli").onSuccess("Remove ads", "com.polygon.removeads", 1);
            // Reloading the scene shows that the hidden state is stored, not just set on the
            // current button.
            Load("MainMenuScene");
            Assert.False(Shown("RemoveAdsButton"));
            Assert.Empty(Host.Errors);
        }
    }
}
