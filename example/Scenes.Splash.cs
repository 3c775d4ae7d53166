// The Splash scene (build index 0): the intro video with its Skip button and loading screen
// (SplashScript), and the game's lasting services, made once a run here (HeistServices).
// Names: SplashScreen (IntroVideo, SkipButton, LoadingScreen).
// The older Splash script (after 12 s it asks for scene "Sample") is in no scene of the build.
using UnityEngine;
using UnityEngine.Video;

namespace Example
{
    public static partial class Scenes
    {
        static partial void BuildSplash()
        {
            HeistServices(true);

            GameObject screen = Build.Go("SplashScreen");
            SplashScript splash = screen.AddComponent<SplashScript>();
            VideoPlayer video = Build.Add<VideoPlayer>("IntroVideo", screen.transform);
            video.length = 3;
            splash.vidPlayer = video;
            splash.ftueSceneName = "GamePlaySceneFTUE";
            splash.mainMenuName = "MainMenuScene";
            splash.loading = Build.Go("LoadingScreen", screen.transform, false);
            Build.Text("LoadingText", splash.loading.transform, "Loading...");
            Build.Tap("SkipButton", screen.transform, "Skip", splash.SkipButton);
        }
    }
}
