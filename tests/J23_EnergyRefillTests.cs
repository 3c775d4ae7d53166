using System;
using BayatGames.SaveGamePro;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J23_EnergyRefillTests : GameTest
    {
        static void Away(double minutes, int energy)
        {
            SaveGame.Save<DateTime>("ExitTime", DateTime.Now.AddMinutes(-minutes));
            SaveGame.Save<int>("CurrentEnergy", energy);
            SaveGame.Save<bool>("NeedToRefill", true);
            SaveGame.Save<int>("SecondsToRefill", 300);
        }

        [Fact]
        public void J23_EnergyRefill()
        {
            // 12 minutes away at one unit per 5 minutes: two units, the rest counts on.
            Away(12, 10);
            Load("MainMenuScene");
            Host.RunFrames(3);
            Assert.Equal(12, EnergyHandler.instance.currentEnergy);
            Assert.Equal("12", Find<Text>("EnergyValueText").text);
            Assert.Equal("80", Find<TextMeshProUGUI>("EnergyPanelFullPriceText").text);
            Assert.Matches(@"^(3m0s|2m5\ds)$", Find<Text>("RecoveryTimeText").text);

            // Saved on exit, loaded on the next visit.
            Load("MainMenuScene");
            Assert.Equal(12, SaveGame.Load<int>("CurrentEnergy"));
            Assert.Equal(12, EnergyHandler.instance.currentEnergy);

            // A day away fills up to the maximum and no further.
            Host.Reset();
            Away(24 * 60, 18);
            Load("MainMenuScene");
            Host.RunFrames(5);
            Assert.Equal(20, EnergyHandler.instance.currentEnergy);
            Assert.Empty(Host.Errors);
        }
    }
}
