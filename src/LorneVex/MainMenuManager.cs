/*
 * Drives the main menu screens. It switches between full-screen panels and tracks a menu state
 * that decides what Back and the story button do. It also starts the gameplay scene once energy is
 * paid. EnableMenuPanel hides each panel in its list and shows one, so most Open methods go
 * through it; the energy, currency, lockbox and exit popups are toggled directly instead. The play
 * flow runs from story to stage detail to weapon selection, where the energy cost is shown.
 * LoadScene then either deducts the cost and loads the gameplay scene asynchronously, or opens the
 * energy panel.
 */
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LorneVex
{
    [DevClassHeaderAttribute("Main Menu Manager", true, "icon_v2", false, "")]
    public class MainMenuManager : MainMenuHandler
    {
        #region Main

        public static MainMenuManager instance;

        private void Awake()
        {
            // Time.timeScale is global and survives scene loads, so a 0 left by gameplay (for
            // example by PlayerHealth.StopTimeOnDeath) would otherwise keep scaled-time updates
            // frozen in the menu.
            Time.timeScale = 1;
            MakeSingleton();
        }

        /// <summary>
        /// The first instance keeps the static reference and a later, different one destroys its
        /// GameObject. Destroy is deferred to the end of the frame, so the rename below still runs
        /// on the object being removed.
        /// </summary>
        private void MakeSingleton()
        {
            if (instance == null)
                instance = this;
            else if (instance != this)
                Destroy(gameObject);
            name = "[MANAGER]- MAIN_MENU_MANAGER";
        }

        private void Start()
        {
            InitMenuItems();
        }

        /// <summary>
        /// Holds the gameplay scene load started by LoadGamePlayScene; it stays null until the
        /// player starts a level.
        /// </summary>
        private AsyncOperation asyncOperation;

        private void Update()
        {
            if (asyncOperation != null && !asyncOperation.isDone)
            {
            }

            // Unity reports the Android back button as KeyCode.Escape, so the hardware back button
            // also steps the menu back.
            if (Input.GetKeyDown(KeyCode.Escape))
                BackGame();
        }

        #endregion

        #region Init

        private void InitMenuItems()
        {
            instance = this;

            // Once the remove-ads purchase is recorded, its button is hidden on every menu load.
            if (AdsAnalyticsManager.instance.IsInAppPurchased())
            {
                removeAdsButton.gameObject.SetActive(false);
            }

            // When TO_NEXT_LEVEL is set, the main panel is skipped and the state starts at
            // chapter/stage selection. The flag is cleared here, so the next menu load opens the
            // main panel again.
            if (!GameConstants.TO_NEXT_LEVEL)
                OpenMainMenuPanel();
            else
            {
                GameConstants.TO_NEXT_LEVEL = false;
                menuState = MenuState.ChapterStageSelection;
            }
        }

        #endregion

        #region Button Clicks

        /// <summary>
        /// Uses the same completed-stage check as LoadScene, so the cost shown on weapon selection
        /// matches the one later deducted.
        /// </summary>
        public void SetEnergyDeductionText()
        {
            var stageAlreadyCompleted = GameDataManager.instance.IsChapterStageCompleted(
                PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER,
                PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
            if (stageAlreadyCompleted)
            {
                energyToDeductText.text = EnergyHandler.instance.completedEnergyValue.ToString();
            }
            else
            {
                energyToDeductText.text = EnergyHandler.instance.uncompletedEnergyValue.ToString();
            }
        }

        /// <summary>
        /// Picks the energy cost by whether the current chapter and stage are already completed.
        /// For example, replaying a finished stage takes the CompletedLevel path.
        /// </summary>
        public void LoadScene()
        {
            var stageAlreadyCompleted = GameDataManager.instance.IsChapterStageCompleted(
                PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER,
                PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE);
            if (stageAlreadyCompleted)
            {
                DeductPlayedStageEnergy();
            }
            else
            {
                DeductUnPlayedStageEnergy();
            }
        }

        /// <summary>
        /// The state is set to Loading first; BackGame has no case for Loading, so Escape does
        /// nothing while the scene loads.
        /// </summary>
        private void LoadGamePlayScene()
        {
            menuState = MenuState.Loading;
            sideButtonsPanel.SetActive(false);
            EnableMenuPanel(loadingPanel);
            // The scene is loaded by name, so a scene called GamePlayScene must be in the build
            // settings.
            asyncOperation = SceneManager.LoadSceneAsync("GamePlayScene");
        }

        /// <summary>
        /// Energy is deducted only after IsPlayableEnergy confirms enough is available. Otherwise
        /// the energy panel opens and the menu state is left unchanged.
        /// </summary>
        private void DeductUnPlayedStageEnergy()
        {
            if (EnergyHandler.instance.IsPlayableEnergy(eEnergyDeductionType.UncompletedLevel))
            {
                EnergyHandler.instance.DeductEnergy(eEnergyDeductionType.UncompletedLevel);
                LoadGamePlayScene();
            }
            else
            {
                OpenEnergyPanel();
            }
        }

        /// <summary>
        /// Same flow as the unplayed case, but uses the CompletedLevel cost.
        /// </summary>
        private void DeductPlayedStageEnergy()
        {
            if (EnergyHandler.instance.IsPlayableEnergy(eEnergyDeductionType.CompletedLevel))
            {
                EnergyHandler.instance.DeductEnergy(eEnergyDeductionType.CompletedLevel);
                LoadGamePlayScene();
            }
            else
            {
                OpenEnergyPanel();
            }
        }

        /// <summary>
        /// Toggled directly rather than through EnableMenuPanel, so it appears over whatever panel
        /// is active.
        /// </summary>
        public void OpenEnergyPanel()
        {
            energyPanel.SetActive(true);
            PlayButtonSFX();
        }

        public void CloseEnergyPanel()
        {
            energyPanel.SetActive(false);
            PlayButtonSFX();
        }

        /// <summary>
        /// Does not change menuState; callers such as BackGame set it. The side buttons are hidden
        /// here and shown again when the story flow is entered from the main menu.
        /// </summary>
        public void OpenMainMenuPanel()
        {
            EnableMenuPanel(mainMenuPanel);
            sideButtonsPanel.SetActive(false);
        }

        /// <summary>
        /// Reopens the step of the play flow matching menuState. From MainMenu it enters chapter
        /// selection and shows the side buttons; Loading and other states do nothing.
        /// </summary>
        public void OpenStoryPanel()
        {
            if (menuState == MenuState.ChapterStageSelection)
            {
                EnableMenuPanel(chaptersPanel);
            }
            else if (menuState == MenuState.MainMenu)
            {
                menuState = MenuState.ChapterStageSelection;
                EnableMenuPanel(chaptersPanel);
                sideButtonsPanel.SetActive(true);
            }
            else if (menuState == MenuState.StageDetail)
            {
                OpenStagePanel(false);
            }
            else if (menuState == MenuState.WeaponSelection)
            {
                OpenWeaponSectionPanel();
            }
        }

        public void OpenStorePanel()
        {
            EnableMenuPanel(storePanel);
            PlayButtonSFX();
        }

        /// <summary>
        /// Children 1 and 2 of the store panel are the two tab bodies, so this depends on their
        /// order in the hierarchy. Child 0 is left untouched.
        /// </summary>
        public void OpenStoreSalvageTab()
        {
            EnableMenuPanel(storePanel);
            storeTabHeadingText.text = "Salvage";
            storePanel.transform.GetChild(1).gameObject.SetActive(true);
            storePanel.transform.GetChild(2).gameObject.SetActive(false);
            PlayButtonSFX();
        }

        public void OpenStoreLockboxTab()
        {
            EnableMenuPanel(storePanel);
            storeTabHeadingText.text = "LockBox";
            storePanel.transform.GetChild(1).gameObject.SetActive(false);
            storePanel.transform.GetChild(2).gameObject.SetActive(true);
            PlayButtonSFX();
        }

        /// <summary>
        /// With showAd true, the main-menu ad is requested after the panel is shown; back
        /// navigation passes false.
        /// </summary>
        public void OpenStagePanel(bool showAd)
        {
            menuState = MenuState.StageDetail;
            EnableMenuPanel(stagePanel);
            PlayButtonSFX();
            if (showAd)
            {
                AdsAnalyticsManager.instance.ShowMainMenuAds();
            }
        }

        /// <summary>
        /// The energy text is refreshed on each entry because the playing chapter and stage may
        /// have changed since the last visit.
        /// </summary>
        public void OpenWeaponSectionPanel()
        {
            PlayButtonSFX();
            menuState = MenuState.WeaponSelection;
            EnableMenuPanel(weaponSelectionPanel);
            SetEnergyDeductionText();
        }

        public void OpenWeaponDetailPanel()
        {
            EnableMenuPanel(weaponDetailPanel);
            PlayButtonSFX();
        }

        public void OpenWeaponsPanel()
        {
            EnableMenuPanel(weaponsPanel);
            PlayButtonSFX();
        }

        /// <summary>
        /// Uses the same child 1 / child 2 layout as the store tabs, here on the weapons panel.
        /// </summary>
        public void OpenWeaponsTab()
        {
            EnableMenuPanel(weaponsPanel);
            weaponsPanel.transform.GetChild(1).gameObject.SetActive(true);
            weaponsPanel.transform.GetChild(2).gameObject.SetActive(false);
            PlayButtonSFX();
        }

        public void OpenBoostsTab()
        {
            EnableMenuPanel(weaponsPanel);
            weaponsPanel.transform.GetChild(1).gameObject.SetActive(false);
            weaponsPanel.transform.GetChild(2).gameObject.SetActive(true);
            PlayButtonSFX();
        }

        public void OpenGoldCurrencyPanel()
        {
            goldCurrencyPanel.SetActive(true);
            PlayButtonSFX();
        }

        public void CloseGoldCurrencyPanel()
        {
            goldCurrencyPanel.SetActive(false);
            PlayButtonSFX();
        }

        public void OpenSilverCurrencyPanel()
        {
            silverCurrencyPanel.SetActive(true);
            PlayButtonSFX();
        }

        public void CloseSilverCurrencyPanel()
        {
            silverCurrencyPanel.SetActive(false);
            PlayButtonSFX();
        }

        /// <summary>
        /// Unlike its close counterpart, opening plays no button sound.
        /// </summary>
        public void OpenItemLockboxPanel()
        {
            itemLockBoxRewardPanel.SetActive(true);
        }

        public void CloseItemLockboxPanel()
        {
            itemLockBoxRewardPanel.SetActive(false);
            PlayButtonSFX();
        }

        public void OpenWeaponPartsLockboxPanel()
        {
            weaponPartsLockBoxRewardPanel.SetActive(true);
        }

        public void ClosWeaponPartsLockboxPanel()
        {
            weaponPartsLockBoxRewardPanel.SetActive(false);
            PlayButtonSFX();
        }

        public void OpenSettingsPanel()
        {
            EnableMenuPanel(settingsPanel);
            PlayButtonSFX();
        }

        public void HideRemoveads()
        {
            removeAdsButton.gameObject.SetActive(false);
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Returns early when the target is already active in the hierarchy, so overlays stay up.
        /// For example, with the energy panel open over weapon selection, calling
        /// OpenWeaponSectionPanel leaves both visible. A panel whose parent is inactive reports
        /// false and goes through the full reset.
        /// </summary>
        public void EnableMenuPanel(GameObject panelToActive)
        {
            if (panelToActive.activeInHierarchy)
            {
                return;
            }

            mainMenuPanel.SetActive(false);
            storePanel.SetActive(false);
            chaptersPanel.SetActive(false);
            stagePanel.SetActive(false);
            weaponsPanel.SetActive(false);
            boostsPanel.SetActive(false);
            weaponDetailPanel.SetActive(false);
            weaponSelectionPanel.SetActive(false);
            loadingPanel.SetActive(false);
            gameExitPanel.SetActive(false);
            silverCurrencyPanel.SetActive(false);
            goldCurrencyPanel.SetActive(false);
            itemLockBoxRewardPanel.SetActive(false);
            weaponPartsLockBoxRewardPanel.SetActive(false);
            energyPanel.SetActive(false);
            settingsPanel.SetActive(false);
            panelToActive.SetActive(true);
        }

        /// <summary>
        /// Each case steps one level back. Weapon selection goes to stage detail, stage detail to
        /// chapter selection, and chapter selection to the main menu. On the main menu, Back
        /// toggles the quit dialog.
        /// </summary>
        public void BackGame()
        {
            switch (menuState)
            {
                case MenuState.ChapterStageSelection:
                    menuState = MenuState.MainMenu;
                    OpenMainMenuPanel();
                    break;
                case MenuState.MainMenu:
                    // The ad is shown only when the quit dialog opens, not when Back closes it.
                    if (!gameExitPanel.activeSelf)
                    {
                        ShowOrHideQuitDailog(true);
                        AdsAnalyticsManager.instance.ShowMainMenuAds();
                    }
                    else
                    {
                        ShowOrHideQuitDailog(false);
                    }
                    break;
                case MenuState.StageDetail:
                    // The state must change before OpenStoryPanel runs; with StageDetail still
                    // set, it would reopen the stage panel instead of the chapters panel.
                    menuState = MenuState.ChapterStageSelection;
                    OpenStoryPanel();
                    break;
                case MenuState.WeaponSelection:
                    OpenStagePanel(false);
                    break;
            }
        }

        private void ShowOrHideQuitDailog(bool changeState)
        {
            gameExitPanel.SetActive(changeState);
        }

        public void QuitApplication()
        {
            Application.Quit();
        }

        public void OpenMoreAppsLink()
        {
            // The URL comes from the ads manager rather than from this class.
            Application.OpenURL(AdsAnalyticsManager.instance.GetMoreAppsLink());
        }

        public void RestorePurchases()
        {
            IAPPlugin.RestorePurchases();
        }

        public void BuyItem()
        {
            // The product bought is the remove-ads key held by the ads manager.
            IAPPlugin.BuyProduct(AdsAnalyticsManager.instance.removeAdsInAppKey);
        }

        public void PlayButtonSFX()
        {
            // A Unity object tests false when it is null or destroyed, so the sound is skipped
            // when no SoundManager exists.
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
        }

        #endregion
    }
}
