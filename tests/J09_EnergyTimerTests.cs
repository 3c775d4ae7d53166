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
            // 10 energy saved, 10 minutes away: three whole 3-minute blocks.
            string file = Path.Combine(dataPath, Application.identifier + ".txt");
            File.WriteAllText(file, "{\"totalEnergy\":10}");
            SaveGame.Save("PreviousTime", DateTime.Now.AddMinutes(-10));
            Load("MainMenuScene");
            Assert.Equal("13", Find<Text>("EnergyText").text);
            // One point a 180-tick countdown of 1 s waits (each ends on a frame: a little over 3 min).
            Host.RunSeconds(185);
            Assert.Equal("14", Find<Text>("EnergyText").text);

            // Too little energy: the dialog; a rewarded video fills it up and saves.
            EventManager.TriggerEvent("NotEnoughEnergyEvent");
            Host.RunSeconds(4);
            Do("tap EnergyVideoButton");
            Assert.Equal("20", Find<Text>("EnergyText").text);
            Assert.True(Shown("EnergyRefilledPanel"));
            Assert.False(Shown("NotEnoughEnergyDialog"));
            Assert.Contains("\"totalEnergy\":20", File.ReadAllText(file));

            // Capped: no timer at 20.
            Host.RunSeconds(180);
            Assert.Equal("20", Find<Text>("EnergyText").text);
            Assert.False(Shown("EnergyTimeText"));
        }
    }
}
