/*
 * Walks the main-menu tutorial from the welcome popup through its highlighted steps. After each
 * one-second wait it checks the prompt text, and it checks that a highlight tap also performs the
 * tapped target's own action. It also checks that completion is stored in PlayerPrefs as early as
 * the first step, and that the pulse animation stops on the last step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J04_MenuTutorialTests : GameTest
    {
        [Fact]
        public void J04_MenuTutorial()
        {
            Load("MainMenuScene");
            Host.RunSeconds(3);
            Do("tap WelcomePopup");
            Host.RunSeconds(1);
            Assert.Equal("Tap to Start", Find<Text>("TutorialText").text);

            // The highlight carries the target's own tap, then moves on one step.
            Do("tap TutorialHighlight");
            Assert.True(Shown("HeistChapterScreen"));
            // The completion flag is already 1 after the first step, not only at the end.
            Assert.Equal(1, PlayerPrefs.GetInt("MainMenuFTUCompleted"));
            Host.RunSeconds(1);
            Assert.Equal("Tap to see Chapter Progress", Find<Text>("TutorialText").text);
            Do("tap TutorialHighlight");
            Assert.True(Shown("ChapterProgressPanel"));
            // The last step's pulse stops: the highlight's scale holds while it moves on.
            Host.RunSeconds(0.55f);
            // Two scale samples taken 0.1 s apart must match; a running pulse would change the
            // scale between them.
            Vector3 scale = Find("TutorialHighlight").transform.localScale;
            Host.RunSeconds(0.1f);
            Assert.Equal(scale, Find("TutorialHighlight").transform.localScale);
            Host.RunSeconds(1);
            Assert.Equal("Press this to See Stage Objectives", Find<Text>("TutorialText").text);
            Do("tap TutorialHighlight");
            Host.RunSeconds(1);
            Assert.Equal("Press To enter LoadOut Screen", Find<Text>("TutorialText").text);
        }
    }
}
