/*
 * Drives the main menu's XPManager through progress steps and checks the level text and bar fill,
 * that a level-up resets progress and carries over a reloaded scene, and that level 99 is the cap.
 */
using LorneVex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J30_XPTests : GameTest
    {
        [Fact]
        public void J30_XP()
        {
            Load("MainMenuScene");
            Assert.Equal("1", Find<Text>("XPText").text);
            XPManager xp = XPManager.xpInstance;
            // With 0.5 per call, two calls fill the bar: progress goes 0 to 0.5, then to 1, which
            // raises level 1 to 2 and starts progress over at 0.
            xp.xpFillValue = 0.5f;
            xp.AddXPProgress();
            Host.RunSeconds(0.5f);
            Assert.Equal(0.5f, Find<Image>("XPBar").fillAmount, 3);
            xp.AddXPProgress();
            Assert.Equal("2\n Lvl", Find<Text>("XPText").text);
            Assert.Equal(0f, xp.PLAYER_CURRENT_XP_PROGRESS);

            // Kept for the next visit; level 98 still reaches 99, and there it stops.
            xp.PLAYER_CURRENT_XP = 98;
            Load("MainMenuScene");
            Assert.Equal("98", Find<Text>("XPText").text);
            // The reloaded scene has its own XPManager, so the instance is fetched again.
            xp = XPManager.xpInstance;
            xp.xpFillValue = 0.5f;
            xp.AddXPProgress();
            xp.AddXPProgress();
            Assert.Equal(99, xp.PLAYER_CURRENT_XP);
            // At level 99 a further call leaves progress at 0 and the level unchanged.
            xp.AddXPProgress();
            Assert.Equal(0f, xp.currentXPProgress);
            Assert.Equal(99, xp.PLAYER_CURRENT_XP);
        }
    }
}
