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
            // Started without the menu (no stage picked yet: chapter IDs start at 1), the scene plays
            // chapter 1, stage 1, as the menu's stage tap would have set.
            if (PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER == 0)
            {
                PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = 1;
                PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = 1;
            }

            GameDataManager data = Build.Add<GameDataManager>("GameDataManager");
            data.chapterObjectives = Build.Asset<ChapterScriptableObject>("Chapters");
            data.objectiveIcons = Build.Asset<ObjectiveIconScriptableObject>("ObjectiveIcons");
            foreach (LorneVex.ObjectiveIcon icon in data.objectiveIcons.objectiveIconArray) icon.objectiveImage = Build.Blank(icon.objectiveType.ToString());
            AdsAnalyticsManager ads = Build.Add<AdsAnalyticsManager>("AdsAnalyticsManager");
            ads.bundleIdentifier = Application.identifier;
            Build.Add<VirtualCurrencyManager>("VirtualCurrencyManager");

            // The sound asset (one a run, shared with the menu) holds a blank clip for each sound name.
            SoundHandler sounds = Build.Asset<SoundHandler>("SoundHandler");
            if (sounds.gameSoundsList.Count == 0) foreach (string clip in System.Enum.GetNames(typeof(SoundsEnum))) sounds.gameSoundsList.Add(Build.Clip(clip));
            Host.RegisterResource("SoundHandler", sounds);
            SoundManager sound = Build.Add<SoundManager>("SoundManager");
            sound.backGroundAudioSource = Build.Add<AudioSource>("BackGroundAudio", sound.transform);
            sound.soundEffectsAudioSource = Build.Add<AudioSource>("SoundEffectsAudio", sound.transform);
            RewardedVideoManger video = Build.Add<RewardedVideoManger>("RewardedVideoManger");
            Build.Add<ObjectiveUpdaterManager>("ObjectiveUpdaterManager");
            Npc("LvNpc1", new Vector3(0, 0, 10));
            Npc("LvNpc2", new Vector3(3, 0, 10));
            Npc("LvNpc3", new Vector3(-3, 0, 10));

            Transform canvas = Build.Go("LvCanvas").transform;
            GamePlayManager game = Build.Add<GamePlayManager>("GamePlayManager", canvas);
            game.gamePlayUIPanel = Build.Go("LvGamePlayUIPanel", canvas);
            Transform ui = game.gamePlayUIPanel.transform;
            Build.Button("LvPauseButton", ui, "Pause").onClick.AddListener(game.Paused);
            Build.Button("LvObjectivesButton", ui, "Objectives").onClick.AddListener(game.ShowObjectivePanel);
            PlayerHealthHandler player = Build.Add<PlayerHealthHandler>("LvPlayer");
            player.playerHealthImage = Build.Image("LvHealthBar", ui);
            player.playerArmorImage = Build.Image("LvArmourBar", ui);
            player.currentArmor = player.maxArmor;

            game.objectivePanel = Panel("LvObjectivePanel", canvas, "Objectives");
            Build.Button("LvObjectivesCloseButton", game.objectivePanel.transform, "Play").onClick.AddListener(game.HideObjectivePanel);

            game.pausePanel = Panel("LvPausePanel", canvas, "Paused");
            Transform pause = game.pausePanel.transform;
            PauseObjectiveManager pauseObjectives = game.pausePanel.AddComponent<PauseObjectiveManager>();
            pauseObjectives.objectiveContentPanel = Build.Go("LvPauseObjectives", pause);
            pauseObjectives.objectivePrefab = ObjectiveRow();
            Build.Button("LvResumeButton", pause, "Resume").onClick.AddListener(game.Paused);
            Build.Button("LvPauseRestartButton", pause, "Restart").onClick.AddListener(() => game.RestartGame(true));
            Build.Button("LvPauseMenuButton", pause, "Main menu").onClick.AddListener(() => game.OpenMainMenuScene(true));

            game.levelCompletePanel = Panel("LvLevelCompletePanel", canvas, "Level complete");
            LevelCompleteResult(game.levelCompletePanel);
            Transform complete = game.levelCompletePanel.transform;
            Build.Button("LvCompleteRestartButton", complete, "Restart").onClick.AddListener(() => game.RestartGame(false));
            Build.Button("LvCompleteMenuButton", complete, "Main menu").onClick.AddListener(() => game.OpenMainMenuScene(false));
            game.nextButton = Build.Button("LvNextButton", complete, "Next");
            game.nextButton.onClick.AddListener(game.OpenNextLevel);

            game.levelFailPanel = Panel("LvLevelFailPanel", canvas, "Level failed");
            Build.Button("LvFailRestartButton", game.levelFailPanel.transform, "Restart").onClick.AddListener(() => game.RestartGame(false));
            Build.Button("LvFailMenuButton", game.levelFailPanel.transform, "Main menu").onClick.AddListener(() => game.OpenMainMenuScene(false));

            game.rateUSPanel01 = Panel("LvRateUs01Panel", canvas, "Enjoying the game?");
            Build.Button("LvRateYesButton", game.rateUSPanel01.transform, "Yes").onClick.AddListener(game.OpenRateUs02Panel);
            Build.Button("LvRateNoButton", game.rateUSPanel01.transform, "No").onClick.AddListener(game.OpenRateUs03Panel);
            game.rateUSPanel02 = Panel("LvRateUs02Panel", canvas, "Rate us?");
            Build.Button("LvRateNowButton", game.rateUSPanel02.transform, "Rate").onClick.AddListener(game.OpenRateUsLink);
            Build.Button("LvRateLaterButton", game.rateUSPanel02.transform, "Later").onClick.AddListener(game.CloseRateUsPanel);
            game.rateUSPanel03 = Panel("LvRateUs03Panel", canvas, "Tell us why");
            Build.Button("LvFeedbackButton", game.rateUSPanel03.transform, "Feedback").onClick.AddListener(game.SubmitFeedback);
            Build.Button("LvFeedbackCloseButton", game.rateUSPanel03.transform, "Close").onClick.AddListener(game.CloseRateUsPanel);

            game.revivePanel = Panel("LvRevivePanel", canvas, "Revive?");
            Build.Button("LvReviveVideoButton", game.revivePanel.transform, "Watch video").onClick.AddListener(video.Show);
            Build.Button("LvReviveCloseButton", game.revivePanel.transform, "No thanks").onClick.AddListener(game.CloseRevivePanel);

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
            Transform lizard = Build.Go("LvLizardObjective", t).transform;
            result.objective02ProgressText = Build.Tmp("LvLizardProgress", lizard, "0/0");
            result.objective02CoinsText = Build.Tmp("LvLizardCoins", lizard, "100");
            result.objective02ProgressImage = Build.Image("LvLizardBar", lizard);
            Transform drone = Build.Go("LvDroneObjective", t).transform;
            result.objective03ProgressText = Build.Tmp("LvDroneProgress", drone, "0/0");
            result.objective03CoinsText = Build.Tmp("LvDroneCoins", drone, "100");
            result.objective03ProgressImage = Build.Image("LvDroneBar", drone);
            Transform miniGun = Build.Go("LvMiniGunObjective", t).transform;
            result.objective04ProgressText = Build.Tmp("LvMiniGunProgress", miniGun, "0/0");
            result.objective04CoinsText = Build.Tmp("LvMiniGunCoins", miniGun, "100");
            result.objective04ProgressImage = Build.Image("LvMiniGunBar", miniGun);
            Transform rocket = Build.Go("LvRocketObjective", t).transform;
            result.objective05ProgressText = Build.Tmp("LvRocketProgress", rocket, "0/0");
            result.objective05CoinsText = Build.Tmp("LvRocketCoins", rocket, "100");
            result.objective05ProgressImage = Build.Image("LvRocketBar", rocket);
        }
    }
}
