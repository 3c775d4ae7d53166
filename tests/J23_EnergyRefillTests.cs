using System;
using BayatGames.SaveGamePro;
using HarmonyLib;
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

            // Deleted: the next visit starts full, though the handler saves again on exit.
            EnergyHandler.instance.Delete();
            Load("MainMenuScene");
            Assert.Equal(20, EnergyHandler.instance.currentEnergy);

            // A day away fills up to the maximum and no further.
            Host.Reset();
            Away(24 * 60, 18);
            Load("MainMenuScene");
            Host.RunFrames(5);
            Assert.Equal(20, EnergyHandler.instance.currentEnergy);

            // Seven minutes away across a month's end, the clock at 1 Dec 00:02: one unit, not the pool.
            Host.Reset();
            Harmony clock = new Harmony("J23");
            clock.Patch(AccessTools.PropertyGetter(typeof(DateTime), "Now"), new HarmonyMethod(typeof(J23_EnergyRefillTests), nameof(MonthStart)));
            try
            {
                now = new DateTime(2026, 12, 1, 0, 2, 0, DateTimeKind.Local);
                Away(7, 10);
                Load("MainMenuScene");
                Host.RunFrames(10);
                Assert.Equal(11, EnergyHandler.instance.currentEnergy);

                // The same from 31 Dec 23:55: a 31-day month, and the year's end.
                Host.Reset();
                now = new DateTime(2027, 1, 1, 0, 2, 0, DateTimeKind.Local);
                Away(7, 10);
                Load("MainMenuScene");
                Host.RunFrames(10);
                Assert.Equal(11, EnergyHandler.instance.currentEnergy);
            }
            finally
            {
                clock.UnpatchAll("J23");
            }
            Assert.Empty(Host.Errors);
        }

        // The machine's clock, stopped at the first minutes of a month.
        static DateTime now;
        static bool MonthStart(ref DateTime __result)
        {
            __result = now;
            return false;
        }
    }
}
