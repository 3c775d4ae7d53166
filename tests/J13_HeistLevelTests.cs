// J13 Heist level: door, safe and drill, the defend countdown with its waves, the safe opening,
// loot, van, level complete with rewards and unlocks; pause and resume; restart spends energy.
using System.IO;
using BayatGames.SaveGamePro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J13_HeistLevelTests : GameTest
    {
        [Fact]
        public void J13_HeistLevel()
        {
            // The static chapter and stage indices select chapter 0, stage 0 before the scene
            // loads.
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            Load("GamePlayScene");
            // The first stage starts with five civilians.
            Assert.Equal(5, Object.FindObjectsOfType<CivilianAI>().Length);
            // Each stage opens with a dialog holding its own level text, which must be dismissed
            // before play.
            Dismiss(HeistManager.instance.currentLevel.currentLevelString);
            Assert.False(Shown("LvPauseButton")); // the LorneVex pause is its stages' alone
            Do("tap PauseButton");
            Assert.True(Shown("PausePanel") && Time.timeScale == 0);
            Do("tap PauseResumeButton");
            Assert.True(!Shown("PausePanel") && Time.timeScale == 1);
            Do("touch Door");
            Dismiss("Find the Safe and start the Drill");
            Do("touch Safe");
            // Touching the safe starts the drill and the defend countdown; the loot stays hidden
            // until the safe opens.
            Assert.True(Shown("TimerPanel") && Shown("Drill"));
            Assert.False(Shown("Loot"));

            // 21 s runs this stage's drill out: more enemies than the first five have come, SWAT
            // among them, and the safe is open.
            Do("wait 21");
            Assert.True(HeistManager.instance.enemiesList.Count > 5);
            Assert.Contains(HeistManager.instance.enemiesList, e => e.isSwat);
            Assert.True(Shown("Loot") && Shown("SafeOpenDialog") && !Shown("Drill"));
            Dismiss("Safe is Opened You Have 20 Seconds To Loot the Safe and Escape");
            // Taking the loot reveals the van, the next goal.
            Do("touch Loot");
            Assert.True(Shown("Van"));
            Dismiss("Reach The Van and RunAway");
            Do("touch Van");
            // Two seconds after the van is reached, the level-complete dialog is up.
            Do("wait 2");

            Assert.True(Shown("LevelCompleteDialog"));
            GameManager gm = GameManager.instance;
            Assert.Equal(gm.silverCoins.ToString(), Find<Text>("SilverRewardText").text);
            // The save gains the level's silver reward on top of the 1000 it held before.
            Assert.Equal(1000 + gm.silverCoins, DataManager.Instance.Load().silverCoins);
            Assert.True(gm.chapterData[0].chapterStages[1].stageUnlocked);
            Assert.True(gm.chapterData[0].chapterStages[0].stageObjectives[0].objectiveAchieved);

            Do("tap CompleteRestartButton");
            Assert.Equal(19, DataManager.Instance.Load().totalEnergy); // a cleared stage costs 1
            Assert.False(Shown("LevelCompleteDialog"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J13_DeathFailsAndRestartRefusedWithoutEnergy()
        {
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            // 2 energy is saved, so a retry of this uncleared stage, which costs 3, cannot be
            // paid.
            File.WriteAllText(PlayerFile, "{\"totalEnergy\":2}");
            SaveGame.Save("PreviousTime", System.DateTime.Now);
            Load("GamePlayScene");
            Dismiss(HeistManager.instance.currentLevel.currentLevelString);
            PlayerHealthScript player = GameObject.FindWithTag("Player").GetComponent<PlayerHealthScript>();
            float health = player.playerHealth, armor = player.Armor;
            player.TakeDamage(100); // armour takes the hit first
            Assert.Equal(new[] { health, armor - 100 }, new[] { player.playerHealth, player.Armor });
            // A hit far beyond health and armour kills the player; one frame lets the failed
            // dialog come up.
            player.TakeDamage(1000);
            Host.RunFrames(1);

            // A stage not yet cleared costs 3 to retry: with 2, nothing is spent and the level stays.
            Do("tap FailedRestartButton");
            Assert.Equal(2, DataManager.Instance.Load().totalEnergy);
            // No loading screen appears, so no scene change has begun.
            Assert.True(Shown("LevelFailedDialog") && !Shown("LoadingScreen"));
            Assert.True(Shown("NotEnoughEnergyDialog"));
            Assert.Equal("2", Find<Text>("EnergyText").text);
            // The energy dialog shows the current 2 and the countdown to the next point.
            Assert.StartsWith("Time For 1 Energy Point", Find<Text>("EnergyTimeText").text);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J13_LastStageOpensNoFurtherStage()
        {
            ChaptersManager.chapterIndex = 0;
            // Stage index 4 is the last stage of chapter 0.
            ChaptersManager.stageindex = 4;
            Load("GamePlayScene");
            Dismiss(HeistManager.instance.currentLevel.currentLevelString);
            Do("touch Door");
            Dismiss("Find the Safe and start the Drill");
            Do("touch Safe");
            // This stage's drill takes longer, 64 s, and the loot window it leaves is 40 s instead
            // of 20.
            Do("wait 64");
            Dismiss("Safe is Opened You Have 40 Seconds To Loot the Safe and Escape");
            Do("touch Loot");
            Dismiss("Reach The Van and RunAway");
            Do("touch Van");

            // No stage after the last; the next chapter needs three chapter objectives.
            ChaptersScriptable[] chapters = GameManager.instance.chapterData;
            Assert.True(chapters[0].chapterStages[4].isStageCompleted && !chapters[1].isChpaterUnlocked);
            // An even stage past the first asks for a rating until Rate Us is tapped.
            Assert.True(Shown("EnjoyingPanel"));
            Do("tap RateUsButton");
            Assert.True(!Shown("EnjoyingPanel") && PlayerPrefs.GetInt("RateUs") == 1);
            Assert.Empty(Host.Errors);
        }
    }
}
