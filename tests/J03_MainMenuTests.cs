/*
 * Drives the main menu through simulated taps and keys, starting from a player file holding 7 gold
 * and 250 silver. It checks the coin labels, then the first-visit popup that hands over to the
 * tutorial. It then checks chapter wrapping, the printed share and link output, and the panel
 * raised by Escape.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J03_MainMenuTests : GameTest
    {
        [Fact]
        public void J03_MainMenu()
        {
            File.WriteAllText(PlayerFile, "{\"goldenCoins\":7,\"silverCoins\":250,\"totalEnergy\":20}");
            Load("MainMenuScene");
            Assert.Equal("7", Find<Text>("GoldText").text);
            Assert.Equal("250", Find<Text>("SilverText").text);

            // First visit: the message, which starts the menu tutorial once it takes taps.
            Assert.True(Shown("WelcomePopup"));
            // The popup only accepts taps once time has passed, so three seconds are run first;
            // without them the tap would leave the popup open.
            Host.RunSeconds(3);
            Do("tap WelcomePopup");
            Assert.False(Shown("WelcomePopup"));
            Assert.True(Shown("MenuTutorial"));

            // Chapters wrap both ways.
            Do("tap StartButton");
            // StartButton opens on Chapter1, so one step left must wrap round to the last chapter,
            // Chapter3.
            Do("tap ChapterLeftButton");
            Assert.True(Shown("Chapter3"));
            Assert.False(Shown("Chapter1"));
            Assert.Equal("Chapter3", Find<Text>("ChapterNoText").text);
            Do("tap ChapterRightButton");
            Assert.True(Shown("Chapter1"));

            // Share (Facebook) and link.
            string output = Printed(() =>
            {
                Do("tap ShareButton");
                Do("tap LinkButton");
            });
            Assert.Contains("Facebook: share of https://play.google.com/", output);
            Assert.Contains("Application.OpenURL: https://play.google.com/", output);

            // Escape is sent as a key press, and the exit offer panel is what the menu is expected
            // to show for it.
            Do("key Escape");
            Assert.True(Shown("ExitOfferPanel"));
        }
    }
}
