// J17 Rewarded videos in the level: ammo refill, the test video, revive after time's up, double coins.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Drives the game scene with scripted taps and waits, and judges each rewarded video only by
    /// the panels it shows or hides and by the values it saves.
    /// </summary>
    public class J17_RewardedVideoTests : GameTest
    {
        [Fact]
        public void J17_RewardedVideos()
        {
            // Both indices are static, so they must be set before Load for the scene to build the
            // first stage of the first chapter, whose intro text Dismiss then closes by the string
            // it reads from the current level.
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            Load("GamePlayScene");
            Dismiss(HeistManager.instance.currentLevel.currentLevelString);
            Do("wait 4");
            Do("tap AmmoButton");
            Do("tap RefillVideoButton");
            Assert.True(Shown("DoubleCoinsPanel"));
            Assert.False(Shown("RefillAmmoPanel"));
            // The refill video is judged by the save file, not the panel, so the saved
            // totalGrandes must read 10 right after the tap.
            Assert.Equal(10, DataManager.Instance.Load().totalGrandes);
            Do("tap TestRewardedButton");
            Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(6));

            Do("touch Safe");
            Do("wait 21");
            Dismiss("Safe is Opened You Have 20 Seconds To Loot the Safe and Escape");
            // The second 21 s wait outlasts the 20-second loot window, so the Time's Up dialog
            // appears and the level fails.
            Do("wait 21");
            Dismiss("Time's Up");
            Do("wait 2");
            Assert.True(Shown("LevelFailedDialog"));
            Do("tap ReviveButton");
            Assert.False(Shown("LevelFailedDialog"));
            // Revive must leave the time scale at 1, or the level would stay frozen behind the
            // closed dialog.
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(500f, GameObject.FindWithTag("Player").GetComponent<PlayerHealthScript>().playerHealth);

            Do("touch Loot");
            Dismiss("Reach The Van and RunAway");
            Do("touch Van");
            // Gold and the level's reward are read before the tap, so only the extra payment is
            // measured: a saved 300 with a reward of 50 must read 350 afterwards.
            int gold = DataManager.Instance.Load().goldenCoins, reward = GameManager.instance.goldCoins;
            Do("tap DoubleCoinsButton");
            Assert.True(Shown("DoubleCoinsRewardPanel"));
            Assert.False(Shown("DoubleCoinsButton"));
            Assert.Equal(gold + reward, DataManager.Instance.Load().goldenCoins); // paid once more: twice in all
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J17_ReviveWithoutLoadedVideoLoadsOne()
        {
            Load("GamePlayScene");
            Do("wait 2");
            Do("tap InformationPanel");
            // Damage of 1000 kills the player outright, so the failed dialog opens without playing
            // the level.
            GameObject.FindWithTag("Player").GetComponent<PlayerHealthScript>().TakeDamage(1000);
            Assert.True(Shown("LevelFailedDialog"));
            Assert.False(ConsoliAds.Instance.IsRewardedVideoAvailable(6));

            // No video is ready yet: the tap asks for one and the player stays down.
            Do("tap ReviveButton");
            Assert.True(Shown("LevelFailedDialog"));
            Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(6));
            Assert.Empty(Host.Errors);
        }
    }
}
