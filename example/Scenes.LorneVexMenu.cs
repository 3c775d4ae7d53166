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
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static partial void BuildLorneVexInventory(Transform canvas);

        static partial void BuildLorneVexMenu()
        {
            GameDataManager data = Build.Add<GameDataManager>("GameDataManager");
            data.chapterObjectives = Build.Asset<ChapterScriptableObject>("Chapters");
            data.objectiveIcons = Build.Asset<ObjectiveIconScriptableObject>("ObjectiveIcons");
            foreach (LorneVex.ObjectiveIcon icon in data.objectiveIcons.objectiveIconArray) icon.objectiveImage = Build.Blank(icon.objectiveType.ToString());
            AdsAnalyticsManager ads = Build.Add<AdsAnalyticsManager>("AdsAnalyticsManager");
            ads.bundleIdentifier = Application.identifier;
            ads.removeAdsInAppKey = "remove_ads";
            Build.Add<VirtualCurrencyManager>("VirtualCurrencyManager");
            Build.Add<EventManager>("EventManager");

            SoundHandler sounds = Build.Asset<SoundHandler>("SoundHandler");
            foreach (string clip in System.Enum.GetNames(typeof(SoundsEnum))) sounds.gameSoundsList.Add(Build.Clip(clip));
            Host.RegisterResource("SoundHandler", sounds);
            SoundManager sound = Build.Add<SoundManager>("SoundManager");
            sound.backGroundAudioSource = Build.Add<AudioSource>("BackGroundAudio", sound.transform);
            sound.soundEffectsAudioSource = Build.Add<AudioSource>("SoundEffectsAudio", sound.transform);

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
            LvmTap("EnergyPlusButton", top, "+Energy", menu.OpenEnergyPanel);
            LvmTap("SilverPlusButton", top, "+Silver", menu.OpenSilverCurrencyPanel);
            LvmTap("GoldPlusButton", top, "+Gold", menu.OpenGoldCurrencyPanel);

            menu.mainMenuPanel = Build.Go("MainMenuPanel", canvas);
            Transform main = menu.mainMenuPanel.transform;
            LvmTap("StoryModeButton", main, "Story", menu.OpenStoryPanel);
            LvmTap("SettingsButton", main, "Settings", menu.OpenSettingsPanel);
            menu.moreGamesButton = LvmTap("MoreAppsButton", main, "More games", menu.OpenMoreAppsLink);
            menu.removeAdsButton = LvmTap("RemoveAdsButton", main, "Remove ads", menu.BuyItem);

            menu.sideButtonsPanel = Build.Go("SideButtonsPanel", canvas, false);
            Transform side = menu.sideButtonsPanel.transform;
            LvmTap("SideStoryButton", side, "Story", menu.OpenStoryPanel);
            LvmTap("SideWeaponsButton", side, "Weapons", menu.OpenWeaponsTab);
            LvmTap("SideBoostsButton", side, "Boosts", menu.OpenBoostsTab);
            LvmTap("SideSalvageButton", side, "Salvage", menu.OpenStoreSalvageTab);
            LvmTap("SideLockboxButton", side, "Lockbox", menu.OpenStoreLockboxTab);
            LvmTap("SideBackButton", side, "Back", menu.BackGame);

            menu.chaptersPanel = Build.Go("ChaptersPanel", canvas, false);
            LvmStory(menu.chaptersPanel, data.chapterObjectives);
            menu.stagePanel = Build.Go("StagePanel", canvas, false);
            LvmStage(menu, menu.stagePanel);

            menu.weaponSelectionPanel = Build.Go("WeaponSelectionPanel", canvas, false);
            Transform selection = menu.weaponSelectionPanel.transform;
            Build.Text("EnergyCostLabel", selection, "Energy cost");
            menu.energyToDeductText = Build.Tmp("EnergyCostText", selection);
            LvmTap("RunButton", selection, "Run", menu.LoadScene).interactable = false;
            LvmTap("WeaponSelectionBackButton", selection, "Back", menu.BackGame);

            menu.storePanel = Build.Go("StorePanel", canvas, false);
            Transform storeTabs = Build.Go("StoreTabs", menu.storePanel.transform).transform;
            menu.storeTabHeadingText = Build.Tmp("StoreTabHeadingText", storeTabs);
            LvmTap("SalvageTabButton", storeTabs, "Salvage", menu.OpenStoreSalvageTab);
            LvmTap("LockboxTabButton", storeTabs, "Lockbox", menu.OpenStoreLockboxTab);
            Build.Go("SalvagePanel", menu.storePanel.transform);
            Build.Go("LockboxPanel", menu.storePanel.transform, false);

            menu.weaponsPanel = Build.Go("WeaponsPanel", canvas, false);
            Transform weaponTabs = Build.Go("WeaponsTabs", menu.weaponsPanel.transform).transform;
            LvmTap("WeaponsTabButton", weaponTabs, "Weapons", menu.OpenWeaponsTab);
            LvmTap("BoostsTabButton", weaponTabs, "Boosts", menu.OpenBoostsTab);
            Build.Go("WeaponsTabPanel", menu.weaponsPanel.transform);
            menu.boostsPanel = Build.Go("BoostsPanel", menu.weaponsPanel.transform, false);
            menu.weaponDetailPanel = Build.Go("WeaponDetailPanel", canvas, false);

            menu.loadingPanel = LvmPanel("LoadingPanel", canvas, "Loading...");
            menu.loadingFillImageBar = Build.Image("LoadingBar", menu.loadingPanel.transform);

            menu.gameExitPanel = LvmPanel("GameExitPanel", canvas, "Quit the game?");
            Transform exit = menu.gameExitPanel.transform;
            LvmTap("QuitYesButton", exit, "Yes", ads.SubmitExitYesAnalyticEvent).onClick.AddListener(menu.QuitApplication);
            LvmTap("QuitNoButton", exit, "No", ads.SubmitExitNoAnalyticEvent).onClick.AddListener(menu.BackGame);

            menu.settingsPanel = LvmPanel("SettingsPanel", canvas, "Settings");
            Transform settings = menu.settingsPanel.transform;
            LvmTap("FeedbackButton", settings, "Feedback", ads.SendEmail);
            menu.restoreButton = LvmTap("RestorePurchasesButton", settings, "Restore", menu.RestorePurchases);
            LvmTap("SettingsCloseButton", settings, "Close", menu.OpenMainMenuPanel);

            menu.silverCurrencyPanel = LvmPanel("SilverPanel", canvas, "Silver");
            LvmTap("SilverCloseButton", menu.silverCurrencyPanel.transform, "Close", menu.CloseSilverCurrencyPanel);
            menu.goldCurrencyPanel = LvmPanel("GoldPanel", canvas, "Gold");
            LvmTap("GoldCloseButton", menu.goldCurrencyPanel.transform, "Close", menu.CloseGoldCurrencyPanel);

            menu.energyPanel = LvmPanel("EnergyPanel", canvas, "Energy");
            Transform energyPanel = menu.energyPanel.transform;
            energy.energyPanelCurrentEnergyText = Build.Tmp("EnergyPanelCurrentText", energyPanel);
            energy.energyPanelRemainingEnergyText = Build.Tmp("EnergyPanelRemainingText", energyPanel);
            energy.energyPanelRecoveryTimeText = Build.Tmp("EnergyPanelRecoveryText", energyPanel);
            energy.energyPanelPlayableEnergyText = Build.Tmp("EnergyPanelPlayableText", energyPanel);
            energy.energyPanelPlayableEnergyPriceText = Build.Tmp("EnergyPanelPlayablePriceText", energyPanel);
            energy.energyPanelFullEnergyPriceText = Build.Tmp("EnergyPanelFullPriceText", energyPanel);
            LvmTap("EnergyCloseButton", energyPanel, "Close", menu.CloseEnergyPanel);

            menu.itemLockBoxRewardPanel = LvmPanel("ItemLockboxRewardPanel", canvas, "Lockbox reward");
            LvmTap("ItemRewardCloseButton", menu.itemLockBoxRewardPanel.transform, "Close", menu.CloseItemLockboxPanel);
            menu.weaponPartsLockBoxRewardPanel = LvmPanel("PartsLockboxRewardPanel", canvas, "Lockbox reward");
            LvmTap("PartsRewardCloseButton", menu.weaponPartsLockBoxRewardPanel.transform, "Close", menu.ClosWeaponPartsLockboxPanel);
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
            story.prevChapterButton = LvmTap("PrevChapterButton", t, "<", story.OpenPreviousChapter);
            story.prevChapterButton.gameObject.SetActive(false);
            story.nextChapterButton = LvmTap("NextChapterButton", t, ">", story.OpenNextChapter);
            story.chapterUIArray = new GameObject[chapters.chaptersArray.Length];
            for (int c = 0; c < story.chapterUIArray.Length; c++)
            {
                story.chapterUIArray[c] = Build.Go("Chapter" + (c + 1) + "Stages", t, c == 0);
                foreach (LorneVex.Stage stage in chapters.chaptersArray[c].chapterStages)
                {
                    string name = "C" + (c + 1) + "Stage" + stage.stageID;
                    int id = stage.stageID;
                    Button b = Build.Button(name + "Button", story.chapterUIArray[c].transform);
                    b.onClick.AddListener(() => story.OpenChapterStage(id));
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
            LvmTap("ChooseWeaponsButton", t, "Choose weapons", menu.OpenWeaponSectionPanel);
            LvmTap("StageBackButton", t, "Back", menu.BackGame);
        }

        static GameObject LvmPanel(string name, Transform parent, string title)
        {
            GameObject panel = Build.Go(name, parent, false);
            Build.Text(name + "Title", panel.transform, title);
            return panel;
        }

        static Button LvmTap(string name, Transform parent, string label, UnityAction action)
        {
            Button b = Build.Button(name, parent, label);
            b.onClick.AddListener(action);
            return b;
        }
    }
}
