using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J12_SavesTests : GameTest
    {
        [Fact]
        public void J12_Saves()
        {
            // A first run of the example: the player file is created, the Uzi bought, the Pistol
            // upgraded, then input ends.
            PlayerPrefs.SetInt("ftue", 1);
            PlayerPrefs.SetInt("FTUEComplete", 1);
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
            Console.SetIn(new StringReader("wait 4.5\ntap StartButton\ntap LoadOutButton\ntap UziBuyButton\ntap PistolUpgradeButton\ntap WeaponUpgradeButton\n"));
            Program.Main(new string[0]);

            // Quitting disables PersistableSO, which writes the assets; the next run reads them back,
            // and the player file is not written again.
            Assert.True(File.Exists(Path.Combine(dataPath, "HeistChapter_0.pso")));
            Assert.True(File.Exists(Path.Combine(dataPath, "HeistWeapon_8.pso")));
            Scenes.Register();
            Load("Splash");
            Host.RunSeconds(4.5f);
            Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
            Assert.Equal("0", Find<Text>("GoldText").text);
            Do("tap StartButton");
            Do("tap LoadOutButton");
            Assert.Equal("Level 1 / 10", Find<Text>("PistolLevelText").text);
            Assert.False(Shown("UziLockedImage"));
        }
    }
}
