// GamePlayScene's LorneVex part: the gameplay managers (GamePlayManager with its panels, pause
// objectives, objective updater, player and NPC health, rewarded video, sound) and the managers the
// menu keeps (GameDataManager, AdsAnalyticsManager, VirtualCurrencyManager). Those three are
// singletons kept on load: coming from the menu, the menu's copies are already here and the ones
// built below destroy themselves, as the game's own MakeSingleton does.
//
// Names (under LvCanvas; panels print): LvGamePlayUIPanel (LvPauseButton: pause, tap again to resume;
//   LvObjectivesButton, LvHealthBar, LvArmourBar), LvObjectivePanel (LvObjectivesCloseButton),
//   LvPausePanel (rows under LvPauseObjectives; LvResumeButton, LvPauseRestartButton, LvPauseMenuButton),
//   LvLevelCompletePanel (LvLevelCoins, LvChapterNo, LvStageNo, LvMiniGunProgress, LvRocketProgress,
//   LvDroneProgress, LvLizardProgress; LvCompleteRestartButton, LvCompleteMenuButton, LvNextButton),
//   LvLevelFailPanel (LvFailRestartButton, LvFailMenuButton), LvRateUs01Panel (LvRateYesButton,
//   LvRateNoButton), LvRateUs02Panel (LvRateNowButton, LvRateLaterButton), LvRateUs03Panel
//   (LvFeedbackButton, LvFeedbackCloseButton), LvRevivePanel (LvReviveVideoButton, LvReviveCloseButton),
//   LvFadeInPanel, LvFadeOutPanel, LvFadeInOutPanel. Outside it: LvPlayer (PlayerHealthHandler), NPCs
//   LvNpc1..LvNpc3 (bar LvNpc1HealthBar > LvNpc1HealthFill).
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static partial void BuildLorneVexGameplay()
        {
            LorneVexKeptManagers();
            LorneVexSound();
            RewardedVideoManger video = Build.Add<RewardedVideoManger>("RewardedVideoManger");
            Build.Add<ObjectiveUpdaterManager>("ObjectiveUpdaterManager");
            Npc("LvNpc1", new Vector3(0, 0, 10));
            Npc("LvNpc2", new Vector3(3, 0, 10));
            Npc("LvNpc3", new Vector3(-3, 0, 10));

            Transform canvas = Build.Go("LvCanvas").transform;
            GamePlayManager game = Build.Add<GamePlayManager>("GamePlayManager", canvas);
            game.gamePlayUIPanel = Build.Go("LvGamePlayUIPanel", canvas);
            Transform ui = game.gamePlayUIPanel.transform;
            Build.Tap("LvPauseButton", ui, "Pause", game.Paused);
            Build.Tap("LvObjectivesButton", ui, "Objectives", game.ShowObjectivePanel);
            PlayerHealthHandler player = Build.Add<PlayerHealthHandler>("LvPlayer");
            player.playerHealthImage = Build.Image("LvHealthBar", ui);
            player.playerArmorImage = Build.Image("LvArmourBar", ui);
            player.currentArmor = player.maxArmor;

            game.objectivePanel = Panel("LvObjectivePanel", canvas, "Objectives");
            Build.Tap("LvObjectivesCloseButton", game.objectivePanel.transform, "Play", game.HideObjectivePanel);

            game.pausePanel = Panel("LvPausePanel", canvas, "Paused");
            Transform pause = game.pausePanel.transform;
            PauseObjectiveManager pauseObjectives = game.pausePanel.AddComponent<PauseObjectiveManager>();
            pauseObjectives.objectiveContentPanel = Build.Go("LvPauseObjectives", pause);
            pauseObjectives.objectivePrefab = ObjectiveRow();
            Build.Tap("LvResumeButton", pause, "Resume", game.Paused);
            Build.Tap("LvPauseRestartButton", pause, "Restart", () => game.RestartGame(true));
            Build.Tap("LvPauseMenuButton", pause, "Main menu", () => game.OpenMainMenuScene(true));

            game.levelCompletePanel = Panel("LvLevelCompletePanel", canvas, "Level complete");
            LevelCompleteResult(game.levelCompletePanel);
            Transform complete = game.levelCompletePanel.transform;
            Build.Tap("LvCompleteRestartButton", complete, "Restart", () => game.RestartGame(false));
            Build.Tap("LvCompleteMenuButton", complete, "Main menu", () => game.OpenMainMenuScene(false));
            game.nextButton = Build.Tap("LvNextButton", complete, "Next", game.OpenNextLevel);

            game.levelFailPanel = Panel("LvLevelFailPanel", canvas, "Level failed");
            Build.Tap("LvFailRestartButton", game.levelFailPanel.transform, "Restart", () => game.RestartGame(false));
            Build.Tap("LvFailMenuButton", game.levelFailPanel.transform, "Main menu", () => game.OpenMainMenuScene(false));

            game.rateUSPanel01 = Panel("LvRateUs01Panel", canvas, "Enjoying the game?");
            Build.Tap("LvRateYesButton", game.rateUSPanel01.transform, "Yes", game.OpenRateUs02Panel);
            Build.Tap("LvRateNoButton", game.rateUSPanel01.transform, "No", game.OpenRateUs03Panel);
            game.rateUSPanel02 = Panel("LvRateUs02Panel", canvas, "Rate us?");
            Build.Tap("LvRateNowButton", game.rateUSPanel02.transform, "Rate", game.OpenRateUsLink);
            Build.Tap("LvRateLaterButton", game.rateUSPanel02.transform, "Later", game.CloseRateUsPanel);
            game.rateUSPanel03 = Panel("LvRateUs03Panel", canvas, "Tell us why");
            Build.Tap("LvFeedbackButton", game.rateUSPanel03.transform, "Feedback", game.SubmitFeedback);
            Build.Tap("LvFeedbackCloseButton", game.rateUSPanel03.transform, "Close", game.CloseRateUsPanel);

            game.revivePanel = Panel("LvRevivePanel", canvas, "Revive?");
            Build.Tap("LvReviveVideoButton", game.revivePanel.transform, "Watch video", video.Show);
            Build.Tap("LvReviveCloseButton", game.revivePanel.transform, "No thanks", game.CloseRevivePanel);

            game.fadeInPanel = Build.Go("LvFadeInPanel", canvas, false);
            game.fadeOutPanel = Build.Go("LvFadeOutPanel", canvas, false);
            game.fadeInOutPanel = Build.Go("LvFadeInOutPanel", canvas, false);
        }

        static GameObject Panel(string name, Transform parent, string title)
        {
            GameObject panel = Build.Go(name, parent, false);
            Build.Tmp(name + "Title", panel.transform, title);
            return panel;
        }

        // An NPC with its health bar: the fill under a bar parent, hidden at death.
        static void Npc(string name, Vector3 position)
        {
            GameObject npc = Build.Go(name);
            npc.transform.position = position;
            NPCHealthHandler health = npc.AddComponent<NPCHealthHandler>();
            GameObject bar = Build.Go(name + "HealthBar", npc.transform);
            health.fillBar = Build.Image(name + "HealthFill", bar.transform).gameObject;
        }

        // The pause screen's objective row: name, live count and icon.
        static GameObject ObjectiveRow()
        {
            GameObject row = Build.Go("LvObjectiveRow");
            PauseObjectiveDataHandler handler = row.AddComponent<PauseObjectiveDataHandler>();
            handler.objectiveNameText = Build.Tmp("LvObjectiveName", row.transform);
            handler.objectiveStatsText = Build.Tmp("LvObjectiveStats", row.transform);
            handler.objectiveImage = Build.Image("LvObjectiveIcon", row.transform);
            return Build.Prefab(row);
        }

        // The level result: coins, chapter and stage, then one slot per objective kind with its
        // progress, bar and coins (the coins a met objective earns, as the scene shows them).
        static void LevelCompleteResult(GameObject panel)
        {
            Transform t = panel.transform;
            LevelCompleteObjectiveLoader result = panel.AddComponent<LevelCompleteObjectiveLoader>();
            result.levelCoinsText = Build.Tmp("LvLevelCoins", t);
            result.chapterNoText = Build.Tmp("LvChapterNo", t);
            result.stageNoText = Build.Tmp("LvStageNo", t);
            result.objective01CoinsText = Build.Tmp("LvSurviveCoins", t, "100");
            LevelCompleteSlot("LvLizard", t, out result.objective02ProgressText, out result.objective02CoinsText, out result.objective02ProgressImage);
            LevelCompleteSlot("LvDrone", t, out result.objective03ProgressText, out result.objective03CoinsText, out result.objective03ProgressImage);
            LevelCompleteSlot("LvMiniGun", t, out result.objective04ProgressText, out result.objective04CoinsText, out result.objective04ProgressImage);
            LevelCompleteSlot("LvRocket", t, out result.objective05ProgressText, out result.objective05CoinsText, out result.objective05ProgressImage);
        }

        // One objective kind's slot of the level result: <name>Objective with its progress, coins and bar.
        static void LevelCompleteSlot(string name, Transform parent, out TextMeshProUGUI progress, out TextMeshProUGUI coins, out Image bar)
        {
            Transform slot = Build.Go(name + "Objective", parent).transform;
            progress = Build.Tmp(name + "Progress", slot, "0/0");
            coins = Build.Tmp(name + "Coins", slot, "100");
            bar = Build.Image(name + "Bar", slot);
        }
    }
}
