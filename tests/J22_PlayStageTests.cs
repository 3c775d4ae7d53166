using BayatGames.SaveGamePro;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class J22_PlayStageTests : GameTest
    {
        [Fact]
        public void J22_PlayStage()
        {
            // A new stage costs 5, deducted as the game scene loads.
            Load("MainMenuScene");
            ChooseStageAndWeapons();
            Assert.Equal("5", Find<TextMeshProUGUI>("EnergyCostText").text);
            Do("tap RunButton");
            Assert.Equal("GamePlayScene", SceneManager.GetActiveScene().name);
            Assert.Equal(15, SaveGame.Load<int>("CurrentEnergy"));

            // Won, the stage is saved as survived: from the save it costs 3; short of it, the
            // energy panel opens and nothing is spent.
            Host.RunSeconds(2);
            Do("tap InformationPanel");
            EventHandler.OnLevelComplete.Send();
            Host.RunSeconds(2.1f);
            Host.Reset();
            Load("MainMenuScene");
            ChooseStageAndWeapons();
            Assert.Equal("3", Find<TextMeshProUGUI>("EnergyCostText").text);
            EnergyHandler.instance.currentEnergy = 2;
            Do("tap RunButton");
            Assert.True(Shown("EnergyPanel") && Shown("WeaponSelectionPanel"));
            Assert.Equal(2, EnergyHandler.instance.currentEnergy);
            Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
            Assert.Empty(Host.Errors);
            EnergyHandler.instance.currentEnergy = 3;
            Do("tap RunButton");
            Assert.Equal("GamePlayScene", SceneManager.GetActiveScene().name);
            Assert.Equal(0, SaveGame.Load<int>("CurrentEnergy"));
        }
    }
}
