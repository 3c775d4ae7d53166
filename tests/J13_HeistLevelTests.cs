// J13 Heist level: door, safe and drill, the defend countdown with its waves, the safe opening,
// loot, van, level complete with rewards and unlocks; pause and resume; restart spends energy.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J13_HeistLevelTests : GameTest
    {
        void Dismiss(string text)
        {
            Assert.Equal(text, Find<Text>("InformationText").text);
            Do("wait 2");
            Do("tap InformationPanel");
            Assert.False(Shown("InformationPanel"));
        }

        [Fact]
        public void J13_HeistLevel()
        {
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            Load("GamePlayScene");
            Assert.Equal(5, Object.FindObjectsOfType<CivilianAI>().Length);
            Dismiss(HeistManager.instance.currentLevel.currentLevelString);
            Do("tap PauseButton");
            Assert.True(Shown("PausePanel") && Time.timeScale == 0);
            Do("tap PauseResumeButton");
            Assert.True(!Shown("PausePanel") && Time.timeScale == 1);
            Do("touch Door");
            Dismiss("Find the Safe and start the Drill");
            Do("touch Safe");
            Assert.True(Shown("TimerPanel") && Shown("Drill"));
            Assert.False(Shown("Loot"));

            Do("wait 21");
            Assert.True(HeistManager.instance.enemiesList.Count > 5);
            Assert.Contains(HeistManager.instance.enemiesList, e => e.isSwat);
            Assert.True(Shown("Loot") && Shown("SafeOpenDialog") && !Shown("Drill"));
            Dismiss("Safe is Opened You Have 20 Seconds To Loot the Safe and Escape");
            Do("touch Loot");
            Assert.True(Shown("Van"));
            Dismiss("Reach The Van and RunAway");
            Do("touch Van");
            Do("wait 2");

            Assert.True(Shown("LevelCompleteDialog"));
            GameManager gm = GameManager.instance;
            Assert.Equal(gm.silverCoins.ToString(), Find<Text>("SilverRewardText").text);
            Assert.Equal(1000 + gm.silverCoins, DataManager.Instance.Load().silverCoins);
            Assert.True(gm.chapterData[0].chapterStages[1].stageUnlocked);
            Assert.True(gm.chapterData[0].chapterStages[0].stageObjectives[0].objectiveAchieved);

            Do("tap CompleteRestartButton");
            Assert.Equal(19, DataManager.Instance.Load().totalEnergy); // a cleared stage costs 1
            Assert.False(Shown("LevelCompleteDialog"));
            Assert.Empty(Host.Errors);
        }
    }
}
