using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

namespace Game.Tests
{
    public class J01_SplashTests : GameTest
    {
        [Fact]
        public void J01_Splash()
        {
            // First launch: the tutorial scene after 4 s; Skip only stops the video.
            Load("Splash");
            Do("tap SkipButton");
            Assert.False(Find<VideoPlayer>("IntroVideo").isPlaying);
            Host.RunSeconds(3.5f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Host.RunSeconds(1);
            Assert.Equal("GamePlaySceneFTUE", SceneManager.GetActiveScene().name);

            // Once the tutorial is complete, the main menu.
            PlayerPrefs.SetInt("FTUEComplete", 1);
            Load("Splash");
            Host.RunSeconds(4.5f);
            Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);

            // The older splash asks for "Sample" after 12 s: no such scene in the build.
            new GameObject("OldSplash").AddComponent<Splash>();
            Host.RunSeconds(11.9f);
            Assert.DoesNotContain(Host.Errors, e => e.Contains("'Sample'"));
            Host.RunSeconds(0.2f);
            Assert.Contains(Host.Errors, e => e.Contains("'Sample'"));
        }
    }
}
