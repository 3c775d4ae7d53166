using System;
using System.IO;
using BayatGames.SaveGamePro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J09_EnergyTimerTests : GameTest
    {
        [Fact]
        public void J09_EnergyTimer()
        {
            // 1 energy and 100 gold saved, 4 minutes away: one whole 3-minute block.
            File.WriteAllText(PlayerFile, JsonUtility.ToJson(new PlayerData { totalEnergy = 1, goldenCoins = 100 }));
            SaveGame.Save("PreviousTime", DateTime.Now.AddMinutes(-4));
            Load("MainMenuScene");
            Assert.Equal("2", Find<Text>("EnergyText").text);
            Assert.Equal(2, Find<Slider>("EnergySlider").value);

            // A first play of a stage costs 3: the dialog.
            Do("tap StartButton");
            Do("tap LoadOutButton");
            Do("tap PistolCard");
            Do("tap UziBuyButton");
            Do("tap UziCard");
            Do("tap LoadoutStartButton");
            Assert.True(Shown("NotEnoughEnergyDialog"));
            Do("tap EnergyDialogCloseButton");

            // One point a 180-tick countdown of 1 s waits (each ends on a frame: a little over 3 min);
            // the Uzi stays paid for, and the loadout spends the point.
            Host.RunSeconds(185);
            Assert.Equal("3", Find<Text>("EnergyText").text);
            Assert.Equal(0, Saved().goldenCoins);
            Do("tap LoadoutStartButton");
            Assert.Equal(0, Saved().totalEnergy);
        }

        [Fact]
        public void J09_ShortEnergyRefilledByVideo()
        {
            // A first play of a stage costs 3: the dialog; a rewarded video (loaded 4 s after start)
            // fills energy up and saves it.
            File.WriteAllText(PlayerFile, "{\"totalEnergy\":2}");
            SaveGame.Save("PreviousTime", DateTime.Now);
            Load("MainMenuScene");
            Do("wait 4");
            Do("tap StartButton");
            Do("tap LoadOutButton");
            Do("tap GrenadeButton");
            Do("tap PistolCard");
            Do("tap RevolverCard");
            Do("tap LoadoutStartButton");
            Assert.True(Shown("NotEnoughEnergyDialog"));
            Do("tap EnergyVideoButton");
            Assert.Equal(1, Saved().totalGrandes);
            Assert.Equal("20", Find<Text>("EnergyText").text);
            Assert.True(Shown("EnergyRefilledPanel"));
            Assert.False(Shown("NotEnoughEnergyDialog"));
            Assert.Equal(20, Saved().totalEnergy);
        }

        [Fact]
        public void J09_TimeAwayCappedAt20()
        {
            // 5 energy and 2 hours away (40 points): 20, with no timer, saved.
            string file = PlayerFile;
            File.WriteAllText(file, "{\"totalEnergy\":5}");
            SaveGame.Save("PreviousTime", DateTime.Now.AddHours(-2));
            Load("MainMenuScene");
            Assert.Equal("20", Find<Text>("EnergyText").text);
            Assert.False(Shown("EnergyTimeText"));
            Assert.Contains("\"totalEnergy\":20", File.ReadAllText(file));
        }
    }
}
