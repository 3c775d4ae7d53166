// The scenes of the build, by name and build index. Each scene's builder makes the objects the
// scene holds; MainMenuScene holds both generations of the game's managers, and GamePlayScene
// holds the LorneVex part only when a LorneVex stage is played (a chapter picked by its menu).
// The builders stand in their own files (Scenes.*.cs).
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Build.ForgetAssets();
            Host.RegisterScene("Splash", 0, () => BuildSplash());
            Host.RegisterScene("GamePlaySceneFTUE", 1, () => BuildGamePlayFtue());
            Host.RegisterScene("MainMenuScene", 2, () => { BuildLorneVexMenu(); BuildHeistMenu(); BuildHeistShowCase(); });
            Host.RegisterScene("GamePlayScene", 3, () =>
            {
                BuildHeistLevel();
                if (PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER != 0) BuildLorneVexGameplay();
            });
        }

        static partial void BuildSplash();
        static partial void BuildGamePlayFtue();
        static partial void BuildLorneVexMenu();
        static partial void BuildHeistMenu();
        static partial void BuildHeistShowCase();
        static partial void BuildHeistLevel();
        static partial void BuildLorneVexGameplay();
    }
}
