// MainMenuScene's LorneVex part: MainMenuManager on LvMenuCanvas with every panel it switches,
// the story (StoryManager, StageManager and their objective rows), energy (EnergyHandler), XP
// (XPManager), and the kept managers (GameDataManager, AdsAnalyticsManager, VirtualCurrencyManager),
// with SoundManager and EventManager. The inventory contents are BuildLorneVexInventory's (s3b).
//
// Names (tap the buttons, panels print):
//   TopBarPanel (XPManager): XPText, XPBar; EnergyHandler > EnergyValuePanel (EnergyValueText),
//     EnergyTimePanel (RecoveryTimeText); EnergyPlusButton, SilverPlusButton, GoldPlusButton
//   MainMenuPanel: StoryModeButton, SettingsButton, MoreAppsButton, RemoveAdsButton
//   SideButtonsPanel (from the story on): SideStoryButton, SideWeaponsButton, SideBoostsButton,
//     SideSalvageButton, SideLockboxButton, SideBackButton
//   ChaptersPanel (StoryManager): StoryChapterNoText, StoryChapterNameText, PrevChapterButton,
//     NextChapterButton, Chapter1Stages..Chapter2Stages > C<chapter>Stage<stage>Button (e.g.
//     C1Stage1Button; child 0 C1Stage1Open, child 1 C1Stage1Lock), ChapterObjectives (rows)
//   StagePanel (StageManager): StageCardChapterText, StageCardNameText, StageCardDescriptionText,
//     StageCardNoText, SurvivalHeadingText, SurvivalImage, StageObjectives (rows),
//     ChooseWeaponsButton, StageBackButton
//   WeaponSelectionPanel: EnergyCostText, RunButton (MainMenuManager.LoadScene), WeaponSelectionBackButton
//   StorePanel: child 0 StoreTabs (StoreTabHeadingText, SalvageTabButton, LockboxTabButton),
//     child 1 SalvagePanel, child 2 LockboxPanel
//   WeaponsPanel: child 0 WeaponsTabs (WeaponsTabButton, BoostsTabButton), child 1 WeaponsTabPanel,
//     child 2 BoostsPanel (MainMenuManager.boostsPanel)
//   WeaponDetailPanel, LoadingPanel (LoadingBar), LootBagPanel
//   GameExitPanel (Escape on the main menu): QuitYesButton, QuitNoButton
//   SettingsPanel: FeedbackButton, RestorePurchasesButton, SettingsCloseButton
//   SilverPanel: SilverCloseButton; GoldPanel: GoldCloseButton
//   EnergyPanel: EnergyPanelCurrentText, EnergyPanelRemainingText, EnergyPanelRecoveryText,
//     EnergyPanelPlayableText, EnergyPanelPlayablePriceText, EnergyPanelFullPriceText, EnergyCloseButton
//   ItemLockboxRewardPanel: ItemRewardCloseButton; PartsLockboxRewardPanel: PartsRewardCloseButton
//
// For BuildLorneVexInventory (s3b), empty named containers under the canvas it is passed (find them
// with canvas.Find or by name; all inactive at first):
//   WeaponSelectionPanel (the loadout: WeaponsSelectionViewManager; its runButton is RunButton,
//     built not interactable, as the loadout enables it once both slots hold a weapon),
//   WeaponsPanel > WeaponsTabPanel (weapons screen), WeaponsPanel > BoostsPanel (boosts screen),
//   WeaponDetailPanel, StorePanel > SalvagePanel (salvage store), StorePanel > LockboxPanel
//   (lockboxes), ItemLockboxRewardPanel, PartsLockboxRewardPanel (lockbox rewards), LootBagPanel.
//   SilverPanel and GoldPanel are MainMenuManager's currency panels.
using LorneVex;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static partial void BuildLorneVexInventory(Transform canvas);

        static partial void BuildLorneVexMenu()
        {
            AdsAnalyticsManager ads = LorneVexKeptManagers();
            ads.removeAdsInAppKey = "com.polygon.removeads";
            Build.Add<EventManager>("EventManager");
            LorneVexSound();

            Transform canvas = Build.Go("LvMenuCanvas").transform;
            MainMenuManager menu = canvas.gameObject.AddComponent<MainMenuManager>();

            Transform top = Build.Go("TopBarPanel", canvas).transform;
            XPManager xp = top.gameObject.AddComponent<XPManager>();
            xp.xpText = Build.Text("XPText", top);
            xp.xpIncrementBar = Build.Image("XPBar", top);
            EnergyHandler energy = Build.Add<EnergyHandler>("EnergyHandler", top);
            energy.energyRefillTime = 5;
            energy.maxEnergy = 20;
            energy.uncompletedEnergyValue = 5;
            energy.completedEnergyValue = 3;
            energy.perSellEnergyPrice = 10;
            energy.energyValuePanel = Build.Go("EnergyValuePanel", energy.transform);
            energy.energyText = Build.Text("EnergyValueText", energy.energyValuePanel.transform);
            energy.energyTimePanel = Build.Go("EnergyTimePanel", energy.transform, false);
            energy.recoveryTimeText = Build.Text("RecoveryTimeText", energy.energyTimePanel.transform);
            Build.Tap("EnergyPlusButton", top, "+Energy", menu.OpenEnergyPanel);
            Build.Tap("SilverPlusButton", top, "+Silver", menu.OpenSilverCurrencyPanel);
            Build.Tap("GoldPlusButton", top, "+Gold", menu.OpenGoldCurrencyPanel);

            menu.mainMenuPanel = Build.Go("MainMenuPanel", canvas);
            Transform main = menu.mainMenuPanel.transform;
            Build.Tap("StoryModeButton", main, "Story", menu.OpenStoryPanel);
            Build.Tap("SettingsButton", main, "Settings", menu.OpenSettingsPanel);
            menu.moreGamesButton = Build.Tap("MoreAppsButton", main, "More games", menu.OpenMoreAppsLink);
            menu.removeAdsButton = Build.Tap("RemoveAdsButton", main, "Remove ads", menu.BuyItem);

            menu.sideButtonsPanel = Build.Go("SideButtonsPanel", canvas, false);
            Transform side = menu.sideButtonsPanel.transform;
            Build.Tap("SideStoryButton", side, "Story", menu.OpenStoryPanel);
            Build.Tap("SideWeaponsButton", side, "Weapons", menu.OpenWeaponsTab);
            Build.Tap("SideBoostsButton", side, "Boosts", menu.OpenBoostsTab);
            Build.Tap("SideSalvageButton", side, "Salvage", menu.OpenStoreSalvageTab);
            Build.Tap("SideLockboxButton", side, "Lockbox", menu.OpenStoreLockboxTab);
            Build.Tap("SideBackButton", side, "Back", menu.BackGame);

            menu.chaptersPanel = Build.Go("ChaptersPanel", canvas, false);
            LvmStory(menu.chaptersPanel, Build.Asset<ChapterScriptableObject>("Chapters"));
            menu.stagePanel = Build.Go("StagePanel", canvas, false);
            LvmStage(menu, menu.stagePanel);

            menu.weaponSelectionPanel = Build.Go("WeaponSelectionPanel", canvas, false);
            Transform selection = menu.weaponSelectionPanel.transform;
            Build.Text("EnergyCostLabel", selection, "Energy cost");
            menu.energyToDeductText = Build.Tmp("EnergyCostText", selection);
            Build.Tap("RunButton", selection, "Run", menu.LoadScene).interactable = false;
            Build.Tap("WeaponSelectionBackButton", selection, "Back", menu.BackGame);

            menu.storePanel = Build.Go("StorePanel", canvas, false);
            Transform storeTabs = Build.Go("StoreTabs", menu.storePanel.transform).transform;
            menu.storeTabHeadingText = Build.Tmp("StoreTabHeadingText", storeTabs);
            Build.Tap("SalvageTabButton", storeTabs, "Salvage", menu.OpenStoreSalvageTab);
            Build.Tap("LockboxTabButton", storeTabs, "Lockbox", menu.OpenStoreLockboxTab);
            Build.Go("SalvagePanel", menu.storePanel.transform);
            Build.Go("LockboxPanel", menu.storePanel.transform, false);

            menu.weaponsPanel = Build.Go("WeaponsPanel", canvas, false);
            Transform weaponTabs = Build.Go("WeaponsTabs", menu.weaponsPanel.transform).transform;
            Build.Tap("WeaponsTabButton", weaponTabs, "Weapons", menu.OpenWeaponsTab);
            Build.Tap("BoostsTabButton", weaponTabs, "Boosts", menu.OpenBoostsTab);
            Build.Go("WeaponsTabPanel", menu.weaponsPanel.transform);
            menu.boostsPanel = Build.Go("BoostsPanel", menu.weaponsPanel.transform, false);
            menu.weaponDetailPanel = Build.Go("WeaponDetailPanel", canvas, false);

            menu.loadingPanel = LvmPanel("LoadingPanel", canvas, "Loading...");
            menu.loadingFillImageBar = Build.Image("LoadingBar", menu.loadingPanel.transform);

            menu.gameExitPanel = LvmPanel("GameExitPanel", canvas, "Quit the game?");
            Transform exit = menu.gameExitPanel.transform;
            Build.Tap("QuitYesButton", exit, "Yes", ads.SubmitExitYesAnalyticEvent).onClick.AddListener(menu.QuitApplication);
            Build.Tap("QuitNoButton", exit, "No", ads.SubmitExitNoAnalyticEvent).onClick.AddListener(menu.BackGame);

            menu.settingsPanel = LvmPanel("SettingsPanel", canvas, "Settings");
            Transform settings = menu.settingsPanel.transform;
            Build.Tap("FeedbackButton", settings, "Feedback", ads.SendEmail);
            menu.restoreButton = Build.Tap("RestorePurchasesButton", settings, "Restore", menu.RestorePurchases);
            Build.Tap("SettingsCloseButton", settings, "Close", menu.OpenMainMenuPanel);

            menu.silverCurrencyPanel = LvmPanel("SilverPanel", canvas, "Silver");
            Build.Tap("SilverCloseButton", menu.silverCurrencyPanel.transform, "Close", menu.CloseSilverCurrencyPanel);
            menu.goldCurrencyPanel = LvmPanel("GoldPanel", canvas, "Gold");
            Build.Tap("GoldCloseButton", menu.goldCurrencyPanel.transform, "Close", menu.CloseGoldCurrencyPanel);

            menu.energyPanel = LvmPanel("EnergyPanel", canvas, "Energy");
            Transform energyPanel = menu.energyPanel.transform;
            energy.energyPanelCurrentEnergyText = Build.Tmp("EnergyPanelCurrentText", energyPanel);
            energy.energyPanelRemainingEnergyText = Build.Tmp("EnergyPanelRemainingText", energyPanel);
            energy.energyPanelRecoveryTimeText = Build.Tmp("EnergyPanelRecoveryText", energyPanel);
            energy.energyPanelPlayableEnergyText = Build.Tmp("EnergyPanelPlayableText", energyPanel);
            energy.energyPanelPlayableEnergyPriceText = Build.Tmp("EnergyPanelPlayablePriceText", energyPanel);
            energy.energyPanelFullEnergyPriceText = Build.Tmp("EnergyPanelFullPriceText", energyPanel);
            Build.Tap("EnergyCloseButton", energyPanel, "Close", menu.CloseEnergyPanel);

            menu.itemLockBoxRewardPanel = LvmPanel("ItemLockboxRewardPanel", canvas, "Lockbox reward");
            Build.Tap("ItemRewardCloseButton", menu.itemLockBoxRewardPanel.transform, "Close", menu.CloseItemLockboxPanel);
            menu.weaponPartsLockBoxRewardPanel = LvmPanel("PartsLockboxRewardPanel", canvas, "Lockbox reward");
            Build.Tap("PartsRewardCloseButton", menu.weaponPartsLockBoxRewardPanel.transform, "Close", menu.ClosWeaponPartsLockboxPanel);
            Build.Go("LootBagPanel", canvas, false);

            BuildLorneVexInventory(canvas);
        }

        // The chapter view: a stage button group per chapter (stage i is child i: Button, Image,
        // child 0 shown when unlocked, child 1 when locked), the chapter's objective rows.
        static void LvmStory(GameObject panel, ChapterScriptableObject chapters)
        {
            Transform t = panel.transform;
            StoryManager story = panel.AddComponent<StoryManager>();
            story.chapterNoText = Build.Text("StoryChapterNoText", t);
            story.chapterNameText = Build.Text("StoryChapterNameText", t);
            story.lockedStageSprite = Build.Blank("LockedStage");
            story.unlockedStageSprite = Build.Blank("UnlockedStage");
            story.prevChapterButton = Build.Tap("PrevChapterButton", t, "<", story.OpenPreviousChapter);
            story.prevChapterButton.gameObject.SetActive(false);
            story.nextChapterButton = Build.Tap("NextChapterButton", t, ">", story.OpenNextChapter);
            story.chapterUIArray = new GameObject[chapters.chaptersArray.Length];
            for (int c = 0; c < story.chapterUIArray.Length; c++)
            {
                story.chapterUIArray[c] = Build.Go("Chapter" + (c + 1) + "Stages", t, c == 0);
                foreach (LorneVex.Stage stage in chapters.chaptersArray[c].chapterStages)
                {
                    string name = "C" + (c + 1) + "Stage" + stage.stageID;
                    int id = stage.stageID;
                    Button b = Build.Tap(name + "Button", story.chapterUIArray[c].transform, null, () => story.OpenChapterStage(id));
                    Build.Text(name + "Open", b.transform, "Stage " + id);
                    Build.Image(name + "Lock", b.transform);
                }
            }
            story.objectiveContentPanel = Build.Go("ChapterObjectives", t);
            GameObject row = Build.Go("ChapterObjectiveRow");
            ChapterObjectiveLoader loader = row.AddComponent<ChapterObjectiveLoader>();
            loader.objectiveHeadingText = Build.Tmp("ObjectiveHeading", row.transform);
            loader.objectiveProgressText = Build.Tmp("ObjectiveToGo", row.transform);
            loader.objectiveProgressBar = Build.Image("ObjectiveBar", row.transform);
            story.objectivePrefab = Build.Prefab(row);
        }

        // The stage card: the picked stage with its objective rows; on to weapon selection.
        static void LvmStage(MainMenuManager menu, GameObject panel)
        {
            Transform t = panel.transform;
            StageManager stage = panel.AddComponent<StageManager>();
            stage.chapterNoText = Build.Text("StageCardChapterText", t);
            stage.stageNameText = Build.Text("StageCardNameText", t);
            stage.stageDiscriptionText = Build.Text("StageCardDescriptionText", t);
            stage.stageNoText = Build.Tmp("StageCardNoText", t);
            stage.survivalHeadingText = Build.Text("SurvivalHeadingText", t);
            stage.survialImage = Build.Image("SurvivalImage", t);
            stage.unAchievedObjectiveColor = Color.grey;
            stage.objectiveContentPanel = Build.Go("StageObjectives", t);
            GameObject row = Build.Go("StageObjectiveRow");
            StageObjectiveLoader loader = row.AddComponent<StageObjectiveLoader>();
            loader.objectiveHeadingText = Build.Tmp("ObjectiveHeading", row.transform);
            loader.objectiveImage = Build.Image("ObjectiveImage", row.transform);
            loader.unAchievedObjectiveColor = Color.grey;
            stage.objectivePrefab = Build.Prefab(row);
            Build.Tap("ChooseWeaponsButton", t, "Choose weapons", menu.OpenWeaponSectionPanel);
            Build.Tap("StageBackButton", t, "Back", menu.BackGame);
        }

        // The managers the menu and the gameplay both hold, kept on load: GameDataManager,
        // AdsAnalyticsManager (returned) and VirtualCurrencyManager.
        static AdsAnalyticsManager LorneVexKeptManagers()
        {
            GameDataManager data = Build.Add<GameDataManager>("GameDataManager");
            data.chapterObjectives = Build.Asset<ChapterScriptableObject>("Chapters");
            data.objectiveIcons = Build.Asset<ObjectiveIconScriptableObject>("ObjectiveIcons");
            foreach (LorneVex.ObjectiveIcon icon in data.objectiveIcons.objectiveIconArray) icon.objectiveImage = Build.Blank(icon.objectiveType.ToString());
            AdsAnalyticsManager ads = Build.Add<AdsAnalyticsManager>("AdsAnalyticsManager");
            ads.bundleIdentifier = Application.identifier;
            Build.Add<VirtualCurrencyManager>("VirtualCurrencyManager");
            return ads;
        }

        // SoundManager, and the sound asset it plays from (one a run, shared by the menu and the
        // gameplay), which holds a blank clip for each sound name.
        static void LorneVexSound()
        {
            SoundHandler sounds = Build.Asset<SoundHandler>("SoundHandler");
            if (sounds.gameSoundsList.Count == 0) foreach (string clip in System.Enum.GetNames(typeof(SoundsEnum))) sounds.gameSoundsList.Add(Build.Clip(clip));
            Host.RegisterResource("SoundHandler", sounds);
            SoundManager sound = Build.Add<SoundManager>("SoundManager");
            sound.backGroundAudioSource = Build.Add<AudioSource>("BackGroundAudio", sound.transform);
            sound.soundEffectsAudioSource = Build.Add<AudioSource>("SoundEffectsAudio", sound.transform);
        }

        static GameObject LvmPanel(string name, Transform parent, string title)
        {
            GameObject panel = Build.Go(name, parent, false);
            Build.Text(name + "Title", panel.transform, title);
            return panel;
        }
    }
}
