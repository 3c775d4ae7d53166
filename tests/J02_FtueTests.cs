// J02 First-play tutorial: intro video, dialog, reload into the guided run; each control tap dismisses
// its prompt and advances a step (police, shoot, reload, switch gun); the loot completes the FTUE,
// time running out fails it.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J02_FtueTests : GameTest
    {
        [Fact]
        public void J02_FirstPlayTutorial()
        {
            FirstTimeUserExperienceScript.isFtue = false; // a fresh launch
            Load("GamePlaySceneFTUE");
            Assert.True(Shown("VideoPanel"));
            Do("wait 4");
            Assert.True(Shown("FtueDialogPanel") && !Shown("VideoPanel"));
            Do("tap FtueStartButton");
            Do("wait 2");
            Assert.True(Shown("Controls"));
            Assert.Equal("00 : 58 ", Find<Text>("TimeText").text); // one countdown, 1 a second
            Assert.Equal("Use JoyStick to Run", Find<Text>("GuidedText").text);

            Do("tap Joystick");
            Assert.False(Shown("FtueIndicatorPanel"));
            Do("wait 4");
            Assert.Contains(HeistManager.instance.enemiesList, e => e.health == 20);
            Do("tap FireButton");
            Do("wait 3");
            Assert.True(Shown("FtueLookIndicator"));
            Do("tap ReloadButton");
            Do("wait 4");
            Assert.Equal("Press this to Switch Guns", Find<Text>("GuidedText").text);
            Transform guns = Camera.main.transform;
            Do("tap SwitchGunButton");
            Assert.True(!guns.GetChild(0).gameObject.activeSelf && guns.GetChild(1).gameObject.activeSelf);

            Do("wait 50");
            Dismiss("Go to Vault and Collect the Money");
            Do("touch Loot");
            Do("wait 4");
            Assert.Equal(1, PlayerPrefs.GetInt("FTUEComplete"));
            Do("wait 4");
            Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void J02_TimeRunningOutFailsTheTutorial()
        {
            FirstTimeUserExperienceScript.isFtue = false;
            Load("GamePlaySceneFTUE");
            Do("wait 4");
            Do("tap FtueStartButton");
            Do("wait 64");
            Dismiss("Go to Vault and Collect the Money");
            // The loot left alone: the van timer runs out, the bomb ticks, then it blows.
            Do("wait 20");
            Assert.True(FirstTimeUserExperienceScript.instance.bombTickSound.isPlaying);
            Assert.False(Shown("FtueLevelFailedPanel"));
            Do("wait 5");
            Assert.True(Shown("FtueLevelFailedPanel"));
            Assert.Empty(Host.Errors);
        }
    }
}
