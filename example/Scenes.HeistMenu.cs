// The heist main menu of MainMenuScene (after the LorneVex menu): MainMenuScript on HeistMenuCanvas,
// chapters (ChaptersManager) with their stage buttons, the stage card (StageScript), the menu
// tutorial (MainMenuFTUE), the energy timer, in-app items (IAPMainMenu, InAppConsoli, InvokeEvents).
//
// Names (tap the buttons, panels print):
//   HeistTopPanel: GoldText, SilverText, EnergyText, EnergyTimeText; StoreButton, ShareButton, LinkButton
//   HeistLandingScreen: StartButton
//   HeistSidePanel: ChapterButton, StoryButton, LoadOutButton, ShopButton
//   HeistChapterScreen: ChapterLeftButton, ChapterRightButton, ChapterNoText, ChapterNameText,
//     HeistStoriesView > ChapterList > Chapter1..3 > ChapterNStageMButton (M = 1..5),
//     ChapterProgressPanel: ChapterObjective1..3Slider
//   HeistStagePanel: LockAndLoadButton, StageCloseButton
//   HeistStoreScreen: BuyRemoveAdsButton, BuyUnlockAllGunsButton, BuyUnlockLevelsButton,
//     BuyUnlockAllButton, BuyGold1Button..3, BuySilver1Button..3, RestoreButton, StoreCloseButton
//   WelcomePopup (tap it after 3 s), MenuTutorial > TutorialPanel > TutorialHighlight, TutorialText
//   ExitOfferPanel (Escape): ExitOfferBuyButton, ExitOfferNoButton; ExitDialog: QuitButton, StayButton
//   NotEnoughEnergyDialog: EnergyVideoButton, EnergyDialogCloseButton; NotEnoughCoinsPanel
//   UnlockAllGunsPanel, UnlockLevelsPanel, UnlockEverythingPanel, WeaponUpgradedPanel,
//   GoldCoinsPanel, SilverCoinsPanel (each with an OK button: <panel>OkButton)
//   RewardedVideoAdsManager (kept): EnergyRefilledPanel, DoubleCoinsRewardPanel, DoubleCoinsPanel,
//     FacebookRewardPanel
//
// Containers for BuildHeistShop (Scenes.HeistShop.cs), inactive under the canvas:
//   HeistLoadoutScreen (opened by LoadOutButton and LockAndLoadButton; LoadoutBackButton, and
//     UnlockAllGunsOfferButton: WeaponLoadOutManager.PurchaseInapp), WeaponUpgradePanel,
//   WeaponShowCasePanel, HeistShopScreen (opened by ShopButton; ShopBackButton).
//   BuildHeistShop fills MainMenuFTUE's loadout steps and WeaponSelctionManager.chapters.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// As a partial method with no return value, a call to it is compiled away if no part
        /// supplies a body. The body that fills the loadout, upgrade and shop containers runs only
        /// where BuildHeistMenu calls it, after those containers and MainMenuFTUE exist.
        /// </summary>
        static partial void BuildHeistShop(Transform canvas);

        /// <summary>
        /// Both the share button and the link button pass this same constant, so they open the same
        /// address.
        /// </summary>
        const string ShareUrl = "https://play.google.com/store/apps/details?id=com.example.game";

        /// <summary>
        /// Each call asks Build.Asset again for HeistChapter1 to HeistChapter3, because index i
        /// gives name i + 1. Callers that must agree on the chapter objects share one returned
        /// array, as BuildHeistMenu does with chapterAssets.
        /// </summary>
        static ChaptersScriptable[] HeistChapters()
        {
            ChaptersScriptable[] chapters = new ChaptersScriptable[3];
            for (int i = 0; i < chapters.Length; i++) chapters[i] = Build.Asset<ChaptersScriptable>("HeistChapter" + (i + 1));
            return chapters;
        }

        /// <summary>
        /// The weapon asset names are zero-based, HeistWeapon0 to HeistWeapon8, unlike the chapter
        /// names, which start at 1. The array order is the order in which the loadout cards are
        /// built.
        /// </summary>
        static WeaponScriptable[] HeistWeapons()
        {
            WeaponScriptable[] weapons = new WeaponScriptable[9];
            for (int i = 0; i < weapons.Length; i++) weapons[i] = Build.Asset<WeaponScriptable>("HeistWeapon" + i);
            return weapons;
        }

        // The kept singletons: the player file and rewarded videos; the asset saves (PersistableSO)
        // only in the first scene, which a run loads once.
        static void HeistServices(bool withSaves)
        {
            DataManager data = Build.Add<DataManager>("DataManager");
            // Every call replaces playerData with fresh starting balances: 100 gold, 1000 silver,
            // 20 energy and totalGrandes 3.
            data.playerData = new PlayerData { goldenCoins = 100, silverCoins = 1000, totalEnergy = 20, totalGrandes = 3 };
            // With withSaves false, as the menu passes, no PersistableSO is created and only
            // DataManager and the video manager are added.
            if (withSaves)
            {
                PersistableSO saves = Build.Add<PersistableSO>("PersistableSO");
                // The persister names equal the asset name prefixes that HeistChapters and
                // HeistWeapons load by, and the two lists hold fresh calls of those loaders.
                saves.chapterPersisterName = "HeistChapter";
                saves.weaponPersisterName = "HeistWeapon";
                saves.chapterDataToPrsistant = new System.Collections.Generic.List<ChaptersScriptable>(HeistChapters());
                saves.weaponDataToPresitsant = new System.Collections.Generic.List<WeaponScriptable>(HeistWeapons());
            }
            RewardedVideoAdsManager videos = Build.Add<RewardedVideoAdsManager>("RewardedVideoAdsManager");
            // The four reward panels are parented to the RewardedVideoAdsManager object, not to a
            // canvas, so they go wherever that object goes.
            videos.faceBookRewardPanel = HeistPanel("FacebookRewardPanel", videos.transform, "Thanks for sharing!");
            videos.doubleCoinsRewardpanel = HeistPanel("DoubleCoinsRewardPanel", videos.transform, "Coins doubled!");
            videos.doubleCoinsPanel = HeistPanel("DoubleCoinsPanel", videos.transform, "Ammo refilled!");
            videos.energyRefillPanel = HeistPanel("EnergyRefilledPanel", videos.transform, "Energy refilled!");
        }

        // An inactive panel with its message and an OK button that closes it.
        static GameObject HeistPanel(string name, Transform parent, string message)
        {
            GameObject panel = Build.Go(name, parent, false);
            // The message Text is created before the OK button, so it comes first among the
            // panel's children. BuildHeistMenu relies on that when it fetches the Text of the
            // upgrade and coin panels with GetComponentInChildren.
            Build.Text(name + "Text", panel.transform, message);
            // The lambda captures this call's panel, so each OK button hides only its own panel.
            Build.Tap(name + "OkButton", panel.transform, "OK", () => panel.SetActive(false));
            return panel;
        }

        // The energy timer's not-enough-energy dialog: a video refills, X closes.
        static void HeistEnergyDialog(EnergyTimeController energy, Transform canvas)
        {
            // The dialog is a HeistPanel, so it already has an OK button that hides it, and the X
            // added below does the same. It is parented to the canvas, not the top panel that
            // holds the controller.
            GameObject energyDialog = HeistPanel("NotEnoughEnergyDialog", canvas, "Not enough energy");
            Build.Tap("EnergyVideoButton", energyDialog.transform, "Watch a video to refill", energy.WatchRewardedVideo);
            Build.Tap("EnergyDialogCloseButton", energyDialog.transform, "X", () => energyDialog.SetActive(false));
            // The controller receives the dialog object itself, not a button, so it can show the
            // whole dialog.
            energy.notEnoughEnergyDialog = energyDialog;
        }

        /// <summary>
        /// Off is hidden before on is shown, so passing the same object for both leaves it shown.
        /// Off may be null, but on may not.
        /// </summary>
        static void HeistShow(GameObject on, GameObject off)
        {
            if (off != null) off.SetActive(false);
            on.SetActive(true);
        }

        /// <summary>
        /// Builds the whole menu under one canvas, and the order matters. The loadout, shop,
        /// upgrade and showcase containers and MainMenuFTUE must exist before BuildHeistShop, which
        /// looks them up by name and component. The WeaponLoadOutManager lookup must come after it.
        /// </summary>
        static partial void BuildHeistMenu()
        {
            // False means this scene makes DataManager and the video manager but no PersistableSO.
            HeistServices(false);
            // FindObjectOfType sees active objects in the loaded scenes, so an EventManager that
            // is still alive from before is reused rather than duplicated.
            if (Object.FindObjectOfType<EventManager>() == null) Build.Add<EventManager>("EventManager");
            // One array is shared by the chapter objects and IAPMainMenu, so both hold the same
            // chapter asset instances.
            ChaptersScriptable[] chapterAssets = HeistChapters();

            Transform canvas = Build.Go("HeistMenuCanvas").transform;
            // MainMenuScript must stay on the canvas root, because BuildHeistShop gets it with
            // canvas.GetComponent and not with a search of the children.
            MainMenuScript menu = canvas.gameObject.AddComponent<MainMenuScript>();

            // Top bar: currency, energy, store and links.
            GameObject top = Build.Go("HeistTopPanel", canvas);
            menu.goldCurrencyText = Build.Text("GoldText", top.transform);
            menu.silverCurrencyText = Build.Text("SilverText", top.transform);
            // The controller sits on the top panel, and its not-enough-energy dialog is attached
            // later by HeistEnergyDialog.
            EnergyTimeController energy = top.AddComponent<EnergyTimeController>();
            energy.energySLider = Build.Slider("EnergySlider", top.transform);
            energy.energyText = Build.Text("EnergyText", top.transform);
            energy.energyRefillTImeText = Build.Text("EnergyTimeText", top.transform);
            Build.Tap("ShareButton", top.transform, "Share", () => menu.FaceBookLinkShare(ShareUrl));
            Build.Tap("LinkButton", top.transform, "More games", () => menu.LinkClick(ShareUrl));

            // Landing screen, side tabs and the chapter screen.
            menu.landingScreen = Build.Go("HeistLandingScreen", canvas);
            Build.Text("TitleText", menu.landingScreen.transform, "Bank Heist");
            // The side tabs start hidden, and the Start handler turns them on.
            GameObject side = Build.Go("HeistSidePanel", canvas, false);
            menu.sidePanel = side;
            GameObject chapterScreen = Build.Go("HeistChapterScreen", canvas, false);
            // Start is kept in a local so the tutorial can point at it. Its handler swaps the
            // landing screen for the chapter screen and then shows the side tabs.
            Button start = Build.Tap("StartButton", menu.landingScreen.transform, "Start", () =>
            {
                HeistShow(chapterScreen, menu.landingScreen);
                side.SetActive(true);
            });

            menu.chapterNo = Build.Text("ChapterNoText", chapterScreen.transform);
            menu.chapterName = Build.Text("ChapterNameText", chapterScreen.transform);
            // The arrows pass -1 and +1 to LeftRightButton, and their GameObjects, not their
            // Button components, are stored on the menu.
            menu.chapterLeftButton = Build.Tap("ChapterLeftButton", chapterScreen.transform, "<", () => menu.LeftRightButton(-1)).gameObject;
            menu.chapterRightButton = Build.Tap("ChapterRightButton", chapterScreen.transform, ">", () => menu.LeftRightButton(1)).gameObject;
            GameObject stories = Build.Go("HeistStoriesView", chapterScreen.transform);
            Transform list = Build.Go("ChapterList", stories.transform).transform;
            // The progress panel starts hidden. The Chapter tab swaps it in for the stories view,
            // and the Story tab swaps it back.
            GameObject progress = Build.Go("ChapterProgressPanel", chapterScreen.transform, false);
            menu.chapterObjectiveSlider = new Slider[3];
            for (int k = 0; k < 3; k++)
            {
                // Children as ChaptersManager reads them: 2 the fill image, 3 the label.
                Slider s = Build.Slider("ChapterObjective" + (k + 1) + "Slider", progress.transform);
                // Creation order sets sibling order: Background 0, FillArea 1, Fill 2, Label 3.
                // Reordering these four lines would hand ChaptersManager the wrong children.
                Build.Image("ChapterObjective" + (k + 1) + "Background", s.transform);
                Build.Go("ChapterObjective" + (k + 1) + "FillArea", s.transform);
                Build.Image("ChapterObjective" + (k + 1) + "Fill", s.transform);
                Build.Text("ChapterObjective" + (k + 1) + "Label", s.transform);
                menu.chapterObjectiveSlider[k] = s;
            }

            // The stage card.
            GameObject stagePanel = Build.Go("HeistStagePanel", canvas, false);
            menu.stagePanel = stagePanel;
            StageScript stage = stagePanel.AddComponent<StageScript>();
            stage.stageNameText = Build.Text("StageNameText", stagePanel.transform);
            stage.chapterNo = Build.Text("StageChapterNoText", stagePanel.transform);
            stage.chapterName = Build.Text("StageChapterNameText", stagePanel.transform);
            // There are three objective rows, matching the three objective sliders. Each row's
            // Text child is created but not stored on StageScript.
            stage.stageObjective = new GameObject[3];
            for (int k = 0; k < 3; k++)
            {
                stage.stageObjective[k] = Build.Go("StageObjective" + (k + 1), stagePanel.transform);
                Build.Text("StageObjective" + (k + 1) + "Text", stage.stageObjective[k].transform);
            }
            stage.lockandLoadSprites = new[] { Build.Blank("LockAndLoad1"), Build.Blank("LockAndLoad2") };
            // The loadout container is created here, before the Lock and load handler that
            // captures it. BuildHeistShop later finds it by the name HeistLoadoutScreen.
            GameObject loadout = Build.Go("HeistLoadoutScreen", canvas, false);
            // The handler hides the stage card and then swaps the chapter screen for the loadout,
            // so neither stays above the loadout.
            Button lockAndLoad = Build.Tap("LockAndLoadButton", stagePanel.transform, "Lock and load", () =>
            {
                stagePanel.SetActive(false);
                HeistShow(loadout, chapterScreen);
                menu.ShowConsoliAd(1);
            });
            // GetComponent returns null here if Build.Tap gave the button no Image.
            stage.lockandLoadImage = lockAndLoad.GetComponent<Image>();
            Build.Tap("StageCloseButton", stagePanel.transform, "X", () => stagePanel.SetActive(false));
            // Back returns from the loadout to the chapter screen. The side panel's Loadout tab
            // opens the same container.
            Build.Tap("LoadoutBackButton", loadout.transform, "Back", () => HeistShow(chapterScreen, loadout));

            // One chapter object a chapter asset: stage paths, and stage buttons with one slot an
            // objective (its first child shows when achieved), then the label.
            for (int c = 0; c < chapterAssets.Length; c++)
            {
                // Only chapter index 0 starts active, and the other chapter objects start
                // inactive.
                GameObject chapterGo = Build.Go("Chapter" + (c + 1), list, c == 0);
                ChaptersManager chapter = chapterGo.AddComponent<ChaptersManager>();
                chapter.chapterData = chapterAssets[c];
                // The stage count comes from each asset's chapterStages, so the visuals and
                // buttons grow or shrink with the asset.
                chapter.stageVisuals = new ChaptersManager.StageVisuals[chapterAssets[c].chapterStages.Length];
                for (int i = 0; i < chapterAssets[c].chapterStages.Length; i++)
                {
                    string stageName = "Chapter" + (c + 1) + "Stage" + (i + 1);
                    Image road = Build.Image(stageName + "Road", chapterGo.transform);
                    road.fillAmount = 0;
                    chapter.stageVisuals[i] = new ChaptersManager.StageVisuals { stageImages = new[] { road } };
                    // Stage buttons start inactive and non-interactable. ChaptersManager receives
                    // them through episodeButtons in stage order.
                    GameObject button = Build.Go(stageName + "Button", chapterGo.transform, false);
                    button.AddComponent<Image>();
                    Button b = button.AddComponent<Button>();
                    b.interactable = false;
                    // The objectiveCount slots are created first, so child j of the button is
                    // objective j and the label is last. A stage with objectiveCount 0 gets only
                    // the label.
                    for (int j = 0; j < chapterAssets[c].chapterStages[i].objectiveCount; j++)
                    {
                        GameObject slot = Build.Go(stageName + "Objective" + (j + 1), button.transform);
                        Build.Image(stageName + "Objective" + (j + 1) + "Star", slot.transform).gameObject.SetActive(false);
                    }
                    // The label is the 1-based stage number followed by the asset's stage name, so
                    // index 0 named Lobby shows "1 Lobby".
                    Build.Text(stageName + "Label", button.transform, (i + 1) + " " + chapterAssets[c].chapterStages[i].stageName);
                    // Index copies i because a for-loop variable is shared by every lambda.
                    // Without the copy, each button would pass the value i has after the loop
                    // ends.
                    int index = i;
                    b.onClick.AddListener(() => chapter.StageButtonClick(index));
                    chapter.episodeButtons.Add(button);
                }
                // menu.chapters receives the chapter objects in asset order.
                menu.chapters.Add(chapterGo);
            }

            // Side tabs: each slides out when chosen (UIButtonHandlerScript) and shows its view.
            GameObject shop = Build.Go("HeistShopScreen", canvas, false);
            Build.Tap("ShopBackButton", shop.transform, "Back", () => HeistShow(chapterScreen, shop));
            // The four tab variables are declared before the buttons so the click lambdas can
            // capture them. They are assigned just below, before any click can run.
            UIButtonHandlerScript chapterTab = null, storyTab = null, loadoutTab = null, shopTab = null;
            // Chapter and Story only swap progress and stories inside the chapter screen. Loadout
            // and Shop replace the whole chapter screen.
            Button chapterButton = Build.Tap("ChapterButton", side.transform, "Chapter", () => { chapterTab.OnSelect(); HeistShow(progress, stories); });
            Button storyButton = Build.Tap("StoryButton", side.transform, "Story", () => { storyTab.OnSelect(); HeistShow(stories, progress); });
            Button loadoutButton = Build.Tap("LoadOutButton", side.transform, "Loadout", () => { loadoutTab.OnSelect(); HeistShow(loadout, chapterScreen); });
            Button shopButton = Build.Tap("ShopButton", side.transform, "Shop", () => { shopTab.OnSelect(); HeistShow(shop, chapterScreen); });
            chapterTab = HeistTab(chapterButton);
            storyTab = HeistTab(storyButton);
            loadoutTab = HeistTab(loadoutButton);
            shopTab = HeistTab(shopButton);

            // Both panels start inactive. BuildHeistShop reaches the upgrade panel through
            // menu.weaponUpgradePanel.
            menu.weaponUpgradePanel = Build.Go("WeaponUpgradePanel", canvas, false);
            menu.weaponShowCase = Build.Go("WeaponShowCasePanel", canvas, false);

            // In-app store: every buy goes to billing; owned items hide their buy button (InvokeEvents).
            GameObject store = Build.Go("HeistStoreScreen", canvas, false);
            Build.Tap("StoreButton", top.transform, "Store", () => store.SetActive(true));
            // Each row passes its sku to billing and a separate pref name for InvokeEvents. For
            // the level row the two names differ: the row is UnlockLevels and the pref is
            // UnlockAllLevels.
            HeistStoreItem(menu, store.transform, "RemoveAds", "Remove ads", "com.polygon.removeads", "RemoveAds");
            HeistStoreItem(menu, store.transform, "UnlockAllGuns", "Unlock all guns", "com.polygon.unlockallguns", "UnlockAllGuns");
            HeistStoreItem(menu, store.transform, "UnlockLevels", "Unlock all levels", "com.polygon.unlockLevels", "UnlockAllLevels");
            HeistStoreItem(menu, store.transform, "UnlockAll", "Unlock everything", "com.polygon.unlockallgame", "UnlockAll");
            // Gold and silver share the amounts and the sku digits, so k = 0 makes BuyGold1Button
            // labelled "1000 gold" with sku suffix 1.
            int[] amounts = { 1000, 5000, 10000 };
            for (int k = 0; k < 3; k++)
            {
                // A fresh string is made on each pass, so each pair of listeners captures its own
                // digit.
                string sku = "" + (k + 1);
                Build.Tap("BuyGold" + sku + "Button", store.transform, amounts[k] + " gold", () => menu.InAppButton("com.polygon.goldcoins" + sku));
                Build.Tap("BuySilver" + sku + "Button", store.transform, amounts[k] + " silver", () => menu.InAppButton("com.polygon.silvercoins" + sku));
            }
            // Restore is passed as a method group bound to this menu.
            Build.Tap("RestoreButton", store.transform, "Restore purchases", menu.Restore);
            Build.Tap("StoreCloseButton", store.transform, "X", () => store.SetActive(false));

            IAPMainMenu iap = Build.Add<IAPMainMenu>("HeistIAP", canvas);
            iap.chapterData = chapterAssets;
            // IAPMainMenu gets the shared chapter array but a fresh call of HeistWeapons.
            iap.weaponsData = HeistWeapons();
            iap.unlockWeaponPanel = HeistPanel("UnlockAllGunsPanel", canvas, "All guns unlocked");
            iap.unlockLevelsPanel = HeistPanel("UnlockLevelsPanel", canvas, "All levels unlocked");
            iap.unlockEveryThing = HeistPanel("UnlockEverythingPanel", canvas, "Everything unlocked");
            // These panels start with an empty message, and their Text components are handed to
            // IAPMainMenu as separate fields.
            iap.successfullyUpdateWeapon = HeistPanel("WeaponUpgradedPanel", canvas, "");
            // True includes inactive objects, which is needed because the panel was created
            // inactive.
            iap.succefullyUpdatedText = iap.successfullyUpdateWeapon.GetComponentInChildren<Text>(true);
            iap.goldCoinsPanel = HeistPanel("GoldCoinsPanel", canvas, "");
            iap.goldCoinsText = iap.goldCoinsPanel.GetComponentInChildren<Text>(true);
            iap.silverCoinsPanel = HeistPanel("SilverCoinsPanel", canvas, "");
            iap.silverCoinsText = iap.silverCoinsPanel.GetComponentInChildren<Text>(true);
            // InAppConsoli is only placed under the canvas, and no fields are set on it.
            Build.Add<InAppConsoli>("InAppConsoli", canvas);

            // Dialogs and messages.
            menu.notEnoughCoinPanel = HeistPanel("NotEnoughCoinsPanel", canvas, "Not enough coins");
            HeistEnergyDialog(energy, canvas);
            menu.dailyRewardpanel = HeistPanel("DailyRewardPanel", canvas, "Daily reward");
            // The music object starts inactive, with its clip already assigned to a new
            // AudioSource.
            menu.mainMenuMusic = Build.Go("MenuMusic", canvas, false);
            menu.mainMenuMusic.AddComponent<AudioSource>().clip = Build.Clip("MenuMusic");
            GameObject exitDialog = Build.Go("ExitDialog", canvas, false);
            menu.exitDialog = exitDialog;
            Build.Text("ExitDialogText", exitDialog.transform, "Quit the game?");
            Build.Tap("QuitButton", exitDialog.transform, "Quit", menu.QuitApplication);
            Build.Tap("StayButton", exitDialog.transform, "Stay", () => exitDialog.SetActive(false));
            GameObject exitOffer = Build.Go("ExitOfferPanel", canvas, false);
            menu.exitOfferPanel = exitOffer;
            Build.Text("ExitOfferText", exitOffer.transform, "Before you go: unlock everything!");
            Build.Tap("ExitOfferBuyButton", exitOffer.transform, "Buy", () => menu.InAppButton("com.polygon.unlockallgame"));
            // Declining the offer swaps it for the plain exit dialog, which then offers Quit or
            // Stay.
            Build.Tap("ExitOfferNoButton", exitOffer.transform, "No thanks", () => HeistShow(exitDialog, exitOffer));
            GameObject welcome = Build.Go("WelcomePopup", canvas, false);
            welcome.AddComponent<Image>();
            // The popup gets an Image and a Button with no listener added here, and the menu
            // receives it as mainMenumessage.
            welcome.AddComponent<Button>();
            Build.Text("WelcomeText", welcome.transform, "Welcome, boss! The bank is waiting.");
            menu.mainMenumessage = welcome;

            // The menu tutorial: a highlight that takes on each target button in turn.
            GameObject tutorial = Build.Go("MenuTutorial", canvas, false);
            menu.mainmenuFTUE = tutorial;
            MainMenuFTUE ftue = tutorial.AddComponent<MainMenuFTUE>();
            // The tutorial panel starts inactive inside the inactive MenuTutorial object.
            ftue.tutorialPanel = Build.Go("TutorialPanel", tutorial.transform, false);
            ftue.tutorialImage = Build.Image("TutorialHighlight", ftue.tutorialPanel.transform);
            // The highlight gets a Button, but no listener is attached to it here.
            ftue.tutorialImage.gameObject.AddComponent<Button>();
            ftue.tutorialText = Build.Text("TutorialText", ftue.tutorialPanel.transform);
            // The tutorial points at the RectTransforms of buttons built above. BuildHeistShop
            // adds the loadout steps to the same MainMenuFTUE.
            ftue.startButton = start.GetComponent<RectTransform>();
            ftue.chapterButton = chapterButton.GetComponent<RectTransform>();
            ftue.storyButton = storyButton.GetComponent<RectTransform>();
            ftue.loadOutButton = loadoutButton.GetComponent<RectTransform>();
            ftue.rightButton = menu.chapterRightButton.GetComponent<RectTransform>();

            BuildHeistShop(canvas);

            // The loadout's offer to unlock all guns goes through the upgrade manager's purchase call.
            WeaponLoadOutManager upgrades = canvas.GetComponentInChildren<WeaponLoadOutManager>(true);
            if (upgrades != null)
            {
                GameObject offer = Build.Tap("UnlockAllGunsOfferButton", loadout.transform, "Unlock all guns", () => upgrades.PurchaseInapp("com.polygon.unlockallguns")).gameObject;
                // InvokeEvents sits on the offer button itself, and its enable event hides that
                // same button once the UnlockAllGuns pref says the guns are owned.
                HeistOwned(offer, "UnlockAllGuns").eventsOnEnable.AddListener(() => offer.SetActive(false));
            }
        }

        static UIButtonHandlerScript HeistTab(Button button)
        {
            UIButtonHandlerScript tab = button.gameObject.AddComponent<UIButtonHandlerScript>();
            // All four tabs get the same slide target, (40, 0, 0).
            tab.canMove = true;
            tab.targetPosition = new Vector3(40, 0, 0);
            return tab;
        }

        // A store row: its buy button asks billing for the item; once the pref is set the button hides.
        static void HeistStoreItem(MainMenuScript menu, Transform store, string name, string label, string sku, string pref)
        {
            GameObject row = Build.Go(name + "Item", store);
            Build.Text(name + "Text", row.transform, label);
            GameObject buy = Build.Tap("Buy" + name + "Button", row.transform, "Buy", () => menu.InAppButton(sku)).gameObject;
            GameObject owned = Build.Go(name + "Owned", row.transform, false);
            Build.Text(name + "OwnedText", owned.transform, "Owned");
            // InvokeEvents sits on the row, not on the buy button. Its enable event flips the row
            // from the Buy button to the Owned label.
            HeistOwned(row, pref).eventsOnEnable.AddListener(() => { buy.SetActive(false); owned.SetActive(true); });
        }

        // InvokeEvents on the object: eventsOnEnable runs once the in-app item's pref says it is owned.
        static InvokeEvents HeistOwned(GameObject on, string pref)
        {
            InvokeEvents events = on.AddComponent<InvokeEvents>();
            events.prefString = pref;
            // Both events are created here, so AddListener on eventsOnEnable never meets a null
            // event. eventsOnDisable stays empty.
            events.eventsOnEnable = new UnityEvent();
            events.eventsOnDisable = new UnityEvent();
            return events;
        }
    }
}
