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
            // Empty energy saved, 4 minutes away: one whole 3-minute block.
            string file = PlayerFile;
            File.WriteAllText(file, "{\"totalEnergy\":0}");
            SaveGame.Save("PreviousTime", DateTime.Now.AddMinutes(-4));
            Load("MainMenuScene");
            Assert.Equal("1", Find<Text>("EnergyText").text);
            // One point a 180-tick countdown of 1 s waits (each ends on a frame: a little over 3 min).
            Host.RunSeconds(185);
            Assert.Equal("2", Find<Text>("EnergyText").text);

            // A first play of a stage costs 3: the dialog; a rewarded video fills energy up and saves it.
            Do("tap StartButton");
            Do("tap LoadOutButton");
            Do("tap PistolCard");
            Do("tap RevolverCard");
            Do("tap LoadoutStartButton");
            Assert.True(Shown("NotEnoughEnergyDialog"));
            Do("tap EnergyVideoButton");
            Assert.Equal("20", Find<Text>("EnergyText").text);
            Assert.True(Shown("EnergyRefilledPanel"));
            Assert.False(Shown("NotEnoughEnergyDialog"));
            Assert.Contains("\"totalEnergy\":20", File.ReadAllText(file));

            // Capped: no timer at 20.
            Host.RunSeconds(185);
            Assert.Equal("20", Find<Text>("EnergyText").text);
            Assert.False(Shown("EnergyTimeText"));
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
