/*
 * Taps the more-apps, settings and feedback buttons and checks the URLs printed when they open. It
 * then sets the store platform and store name on the ads manager to check the more-apps link for
 * each store. Finally it records a remove-ads purchase and reloads to confirm that the purchase
 * persists.
 */
using System;
using System.IO;
using LorneVex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J34_StoreLinksTests : GameTest
    {
        [Fact]
        public void J34_StoreLinks()
        {
            Load("MainMenuScene");
            AdsAnalyticsManager ads = AdsAnalyticsManager.instance;
            string output = Printed(() =>
            {
                Do("tap MoreAppsButton");
                Do("tap SettingsButton");
                Do("tap FeedbackButton");
            });
            Assert.Contains("Application.OpenURL: market://search?q=pub:Publisher+Alpha", output);
            Assert.Contains("Application.OpenURL: mailto:feedback@publisher-gamma.example?subject=FEEDBACK%2FSUGGESTION%20-%20Big%20Lizard", output);
            // The rate link is built from the running app's identifier, so it follows whatever
            // identifier the build has.
            Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en", ads.GetRateLink());

            // Per store; a store with no link on the platform keeps the last one.
            ads.storePlatform = StorePlatform.IOS;
            ads.storeName = StoreName.KICK;
            Assert.Equal("https://itunes.apple.com/artist/publisher-gamma/id0000000003?mt=8", ads.GetMoreAppsLink());
            ads.storeName = StoreName.GU;
            // GU has no iOS link, so the call returns the link already set for KICK.
            Assert.Equal("https://itunes.apple.com/artist/publisher-gamma/id0000000003?mt=8", ads.GetMoreAppsLink());

            // Remove-ads bought: kept in the prefs file.
            Assert.False(ads.IsInAppPurchased());
            ads.InAppPurchased();
            // Resetting the host and loading the scene again gives a fresh manager, so the flag
            // can only come from the saved prefs.
            Host.Reset();
            Load("MainMenuScene");
            Assert.True(AdsAnalyticsManager.instance.IsInAppPurchased());
        }
    }
}
