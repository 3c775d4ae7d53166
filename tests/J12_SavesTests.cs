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
        void Launch()
        {
            Load("Splash");
            Host.RunSeconds(4.5f);
            Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void J12_Saves()
        {
            PlayerPrefs.SetInt("ftue", 1);
            PlayerPrefs.SetInt("FTUEComplete", 1);
            Launch();
            string file = PlayerFile;
            Assert.Contains("\"goldenCoins\":100", File.ReadAllText(file));
            InAppConsoli billing = Find<InAppConsoli>("InAppConsoli");
            billing.onSuccess("Gold", "com.polygon.goldcoins1", 1);
            billing.onSuccess("Levels", "com.polygon.unlockLevels", 1);
            billing.onSuccess("Guns", "com.polygon.unlockallguns", 1);

            // Quitting disables PersistableSO, which writes the assets; the next run reads them back,
            // and the player file is not written again.
            Host.Reset();
            Assert.True(File.Exists(Path.Combine(dataPath, "HeistChapter_0.pso")));
            Assert.True(File.Exists(Path.Combine(dataPath, "HeistWeapon_8.pso")));
            Scenes.Register();
            Launch();
            Assert.Equal("1100", Find<Text>("GoldText").text);
            Do("tap StartButton");
            Assert.True(Shown("Chapter1Stage5Button"));
            Assert.True(Find<IAPMainMenu>("HeistIAP").weaponsData[8].isWeaponUnlocked);
        }
    }
}
