/*
 * Plays chapter 1, stage 1 from the main menu and checks the level's flow: pausing, NPC and player
 * damage, kill counters, the win and fail panels, saved chapter progress, the rate prompt's win
 * streak and the Next button's return to chapter selection. Each test enters the level through
 * PlayStage, and damage is dealt directly through the health handlers instead of by aiming.
 */
using System.Linq;
using LorneVex;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J31_J33_LorneVexGameplayTests : GameTest
    {
        /// <summary>
        /// Damages the named NPC at the world origin; the weapon type passed here is what the
        /// Minigun and Rocket kill counters and objectives count.
        /// </summary>
        static void Hit(string npc, float value, eWeaponTypes weapon)
        {
            Find<NPCHealthHandler>(npc).TakeDamage(new DevDamage { value = value, hitPosition = Vector3.zero }, weapon);
        }

        // Chapter 1, stage 1, from the LorneVex menu's stage tap.
        void PlayStage()
        {
            Load("MainMenuScene");
            ChooseStageAndWeapons();
            Do("tap RunButton");
            Play();
        }

        // The level opens on the heist's information panel, which holds time until it is tapped away.
        void Play()
        {
            Host.RunSeconds(2);
            Do("tap InformationPanel");
        }

        [Fact]
        public void J31_PauseAndObjectives()
        {
            PlayStage();
            // Two Minigun kills and one Rocket kill exactly meet the stage's two objectives, read
            // back on the pause panel as 2/2 and 1/1.
            Hit("LvNpc1", 100, eWeaponTypes.MiniGun);
            Hit("LvNpc2", 100, eWeaponTypes.MiniGun);
            Hit("LvNpc3", 100, eWeaponTypes.RocketLauncher);
            Do("tap LvPauseButton");
            Assert.True(Shown("LvPausePanel"));
            // Pausing stops game time and disables every AudioSource; a second tap of the same
            // button restores time scale 1 and re-enables them.
            Assert.Equal(0f, Time.timeScale);
            Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.False(a.enabled));
            PauseObjectiveDataHandler[] rows = Find("LvPauseObjectives").GetComponentsInChildren<PauseObjectiveDataHandler>();
            Assert.Equal(new[] { "Minigun kills", "Rocket kills" }, rows.Select(r => r.objectiveNameText.text));
            Assert.Equal(new[] { "2/2", "1/1" }, rows.Select(r => r.objectiveStatsText.text));

            Do("tap LvPauseButton");
            Assert.False(Shown("LvPausePanel"));
            Assert.Equal(1f, Time.timeScale);
            Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.True(a.enabled));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J32_KillsAndHealth()
        {
            PlayStage();
            Hit("LvNpc1", 40, eWeaponTypes.MiniGun);
            // The fill bar scales with remaining health: 40 damage out of the 100 that kills
            // leaves a width of 0.6.
            Assert.Equal(0.6f, Find("LvNpc1HealthFill").transform.localScale.x, 3);
            Hit("LvNpc1", 60, eWeaponTypes.MiniGun);
            Hit("LvNpc2", 100, eWeaponTypes.RocketLauncher);
            // The remaining 60 kills it, and the dead NPC's health bar is hidden.
            Assert.False(Shown("LvNpc1HealthBar"));
            ObjectiveUpdaterManager kills = ObjectiveUpdaterManager.instance;
            Assert.Equal(new[] { 1, 1, 2 }, new[] { kills.miniGunKillsCounter, kills.rocketKillsCounter, kills.totalKillsCounter });

            PlayerHealthHandler player = PlayerHealthHandler.instance;
            player.TakeDamage(new DevDamage { value = 20, hitPosition = Vector3.forward }, false);
            Assert.Equal(new[] { 90f, 60f }, new[] { player.currentHealth, player.currentArmor });
            // Set to 50 in the inspector, the handler enabled again: health follows the bar, 45 of 50.
            player.enabled = false;
            player.maxHealth = 50;
            player.enabled = true;
            Assert.Equal(45f, player.currentHealth);
            player.TakeDamage(new DevDamage { value = 200, hitPosition = Vector3.forward }, false);
            Assert.True(player.isDead);
            Assert.True(Shown("LvFadeInPanel") && !Shown("LvLevelFailPanel"));
            // Death first shows the fade panel; about two seconds later the fail panel replaces
            // it, with no revive offer.
            Host.RunSeconds(2.1f);
            Assert.True(Shown("LvLevelFailPanel") && !Shown("LvRevivePanel"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J33_LevelResult()
        {
            PlayStage();
            Hit("LvNpc1", 100, eWeaponTypes.MiniGun);
            Hit("LvNpc2", 100, eWeaponTypes.MiniGun);
            Hit("LvNpc3", 100, eWeaponTypes.RocketLauncher);
            // Silver is read before the win so the reward is checked as a difference, whatever the
            // starting balance.
            int silver = VirtualCurrencyManager.instance.currentSilver;
            // The level-complete event is sent directly, not earned by play; the result panel
            // appears after about two seconds.
            EventHandler.OnLevelComplete.Send();
            Host.RunSeconds(2.1f);
            Assert.True(Shown("LvLevelCompletePanel"));
            // Survived, both stage objectives met: the silver paid is the three rows' coins.
            Assert.Equal(silver + 300, VirtualCurrencyManager.instance.currentSilver);
            Assert.Equal("2/2", Find<TextMeshProUGUI>("LvMiniGunProgress").text);
            Assert.Equal("1/1", Find<TextMeshProUGUI>("LvRocketProgress").text);
            // Progress is read back from the save: the first stage is marked survived, the second
            // unlocked, and the first objective counts all three kills.
            LorneVex.Chapter saved = BayatGames.SaveGamePro.SaveGame.Load<LorneVex.Chapter[]>("Chapters")[0];
            Assert.True(saved.chapterStages[0].survived && saved.chapterStages[1].stageUnlocked);
            Assert.Equal(3, saved.chapterObjectives[0].objectiveProgress);

            // The second win of an unrated player asks for a rating first.
            Do("tap LvCompleteRestartButton");
            Play();
            EventHandler.OnLevelComplete.Send();
            Host.RunSeconds(2.1f);
            Assert.True(Shown("LvRateUs01Panel") && !Shown("LvLevelCompletePanel"));
            Assert.Empty(Host.Errors);
            Do("tap LvRateYesButton");
            Do("tap LvRateLaterButton");
            Do("tap LvNextButton");
            Assert.Equal("MainMenuScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void J33_FailResetsTheRatePromptStreak()
        {
            // Win, fail, win: the fail restarts the count, so the second win shows the result.
            PlayStage();
            EventHandler.OnLevelComplete.Send();
            Host.RunSeconds(2.1f);
            Do("tap LvCompleteRestartButton");
            Play();
            // A 300-point hit kills the player outright, ending this run as a fail.
            PlayerHealthHandler.instance.TakeDamage(new DevDamage { value = 300, hitPosition = Vector3.forward }, false);
            Host.RunSeconds(2.1f);
            Do("tap LvFailRestartButton");
            Play();
            EventHandler.OnLevelComplete.Send();
            Host.RunSeconds(2.1f);
            Assert.True(Shown("LvLevelCompletePanel") && !Shown("LvRateUs01Panel"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J33_NextLevelReturnsToChapterSelection()
        {
            // Next: the menu opens in chapter selection, so Escape steps back to the main menu
            // instead of asking to quit; the flag is spent.
            PlayStage();
            EventHandler.OnLevelComplete.Send();
            Host.RunSeconds(2.1f);
            Do("tap LvNextButton");
            // The flag that sent the menu to chapter selection is cleared once the menu has
            // opened.
            Assert.False(GameConstants.TO_NEXT_LEVEL);
            Do("key Escape");
            Assert.True(Shown("MainMenuPanel") && !Shown("GameExitPanel"));
            // From the main menu panel, Escape now opens the exit prompt.
            Do("key Escape");
            Assert.True(Shown("GameExitPanel"));
            Assert.Empty(Host.Errors);
        }
    }
}
