/*
 * Runs one gameplay scene by switching its panels, pausing and resuming time and audio, and
 * reacting to level complete and fail events. Button handlers route restart, home, next-level,
 * rating and revive actions to scene loads, to PrefsHandler counters, and to the persistent
 * AdsAnalyticsManager. Level results pass through a fade: FadeIn shows a panel, and Invoke runs
 * the result routine GameConstants.FADE_IN_OUT_TIME + 1 seconds later. EnableGamePlayPanel is the
 * common switch that hides all the result and overlay panels before showing one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using LorneVex;

namespace LorneVex
{
	[DevClassHeader( "Game Play Manager",true,"icon_v2", false, "")]
	public class GamePlayManager : GamePlayHandler
    {
		#region PROPERTIES		
		/// <summary>
		/// Flipped by Paused; it starts false on every scene load because the object is created
		/// anew with the scene.
		/// </summary>
		internal bool paused=false;
        /// <summary>
        /// Assigned in Start, so other objects reading it during their own Awake do not yet see
        /// this scene's manager.
        /// </summary>
        public static GamePlayManager instance;
        bool levelResult = false;

        /// <summary>
        /// Refilled by both StopAllAudio and ResumeAllAudio, so sources created since the last
        /// query are included.
        /// </summary>
        AudioSource[] allAudioSources;
        #endregion


        #region UNITY_CALLS	
        /// <summary>
        /// Listeners are added on enable and removed on disable, so an object from an unloaded
        /// scene is no longer called by the static events.
        /// </summary>
        void OnEnable() {
		EventHandler.OnLevelComplete.AddListener(LevelComplete);
		EventHandler.OnLevelFail.AddListener(LevelFail);	
	}
	void OnDisable() {
		EventHandler.OnLevelComplete.RemoveListener(LevelComplete);
		EventHandler.OnLevelFail.RemoveListener(LevelFail);	
	}
        private void Awake()
        {
            // Time.timeScale is global and persists across scene loads, so a load made while
            // paused at 0 would otherwise start frozen.
            Time.timeScale = 1;
        }

        private void Start()
        {
           InitializeGamePlayItems();
        }
        #endregion

        private void InitializeGamePlayItems()
        {
            instance = this;
                       
            // Skipped when no persistent manager exists, for example when this scene runs without
            // it having been created.
            if (AdsAnalyticsManager.instance)
            {
                AdsAnalyticsManager.instance.LoadGamePlayAds();
                AdsAnalyticsManager.instance.SubmitLevelStartAnalyticEvent();
            }
        }
        void StopAllAudio()
        {
            print("Mute Audio");
            allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
            foreach (AudioSource item in allAudioSources)
            {
                item.enabled = false;
            }
        }
        void ResumeAllAudio()
        {
            print("Un mute Audio");
            allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
            foreach (AudioSource item in allAudioSources)
            {
                item.enabled = true;
            }
        }
        #region GAME_UI_METHODS
        /// <summary>
        /// Hides every panel listed here, then activates the one passed in. gamePlayUIPanel is not
        /// in the list, so choosing another panel leaves it as it was.
        /// </summary>
        public void EnableGamePlayPanel(GameObject panelToActive)
        {
            objectivePanel.SetActive(false);
            pausePanel.SetActive(false);

            levelCompletePanel.SetActive(false);
            levelFailPanel.SetActive(false);

            rateUSPanel01.SetActive(false);
            rateUSPanel02.SetActive(false);
            rateUSPanel03.SetActive(false);

            revivePanel.SetActive(false);

            fadeInOutPanel.SetActive(false);
            fadeOutPanel.SetActive(false);
            fadeInPanel.SetActive(false);

            panelToActive.SetActive(true);
        }
        public void ShowObjectivePanel()
        {
            EnableGamePlayPanel(objectivePanel);
        }
        public void EnableDisableGameObject(GameObject objectToChange, bool state)
        {

            objectToChange.SetActive(state);

        }
        internal void StartGame()
        {
            SpawnPlayer();
        }
        public void HideObjectivePanel()
        {
            PlayButtonSFX();        
            EnableGamePlayPanel(gamePlayUIPanel);  
        }
        void SpawnPlayer()
        {
            EventHandler.OnPlayerSpawn.Send();
        }
        /// <summary>
        /// A toggle: the first call pauses and the next resumes. OnPaused sends the pause event
        /// before time stops, and OnResumed restores time before sending the resume event.
        /// </summary>
        public void Paused()
        {
         
            paused = !paused;          

            if (paused)
            {
                OnPaused();
            }
            else
            {
                OnResumed();
            }

        }
        void OnPaused()
        {

            PlayButtonSFX();     
            EnableGamePlayPanel(pausePanel);

            StopAllAudio();
            EventHandler.OnGamePaused.Send();
            // With time scale 0, scaled time stops, and pending Invoke calls wait until time
            // resumes.
            Time.timeScale = 0;

        }
        void OnResumed()
        {

            PlayButtonSFX();          
            EnableDisableGameObject(pausePanel, false);

            Time.timeScale = 1;

            EventHandler.OnGameResume.Send();
            ResumeAllAudio();
           
        }
        public void RestartGame(bool isFromPause)
        {
            
            
            PlayButtonSFX();
          
            // Store events run before LoadScene, while this scene's objects still exist.
            RestartStoreEvents(isFromPause);
            SceneManager.LoadScene("GamePlayScene");
        }
        void RestartStoreEvents(bool isFromPause)
        {
            // Only a restart from the pause panel shows ads and logs an event; a restart from a
            // result panel passes false and does nothing here.
            if (isFromPause)
            {
                AdsAnalyticsManager.instance.ShowPauseScreenAds();
                AdsAnalyticsManager.instance.SubmitPauseRestartAnalyticEvent();

            }
        }
       
        public void OpenMainMenuScene(bool isFromPause)
        {

         
            PlayButtonSFX();
                       
            ToMainMenuStoreEvents(isFromPause);
            SceneManager.LoadScene("MainMenuScene");


        }
        void ToMainMenuStoreEvents(bool isFromPause)
        {

            if (isFromPause)
            {
                AdsAnalyticsManager.instance.ShowPauseScreenAds();
                AdsAnalyticsManager.instance.SubmitPauseHomeAnalyticEvent();          

            }
        }
        /// <summary>
        /// The static flag survives the scene load; the main menu scene is loaded rather than the
        /// gameplay scene.
        /// </summary>
        public void OpenNextLevel()
        {
            PlayButtonSFX();
            GameConstants.TO_NEXT_LEVEL = true;
            SceneManager.LoadScene("MainMenuScene");
        }
        public void OpenRateUs02Panel()
        {
            PlayButtonSFX();         
            EnableGamePlayPanel(rateUSPanel02);
        }
        public void OpenRateUs03Panel()
        {
            PlayButtonSFX();          
            EnableGamePlayPanel(rateUSPanel03);

        }
        public void OpenRateUsLink()
        {

            PlayButtonSFX();
            // Setting IS_RATED to 1 keeps the rate prompt in UIChangesOnLevelComplete from
            // appearing again.
            PrefsHandler.GetInstance().IS_RATED = 1;
            Application.OpenURL(AdsAnalyticsManager.instance.GetRateLink());
            CloseRateUsPanel();

        }
        public void CloseRateUsPanel()
        {

            PlayButtonSFX();
            EnableGamePlayPanel(levelCompletePanel);

        }
        public void SubmitFeedback()
        {

            AdsAnalyticsManager.instance.SendEmail();
            CloseRateUsPanel();
        }
        #endregion

        #region GAME_RESULT_METHODS
        /// <summary>
        /// With a rewarded video ready, the revive panel opens and the fail result waits for
        /// VideoReward or CloseRevivePanel. Otherwise the fade plays and the fail routine follows
        /// later; with FADE_IN_OUT_TIME at 1, that is 2 seconds. Invoke finds methods by name
        /// string, so renaming LevelFailActivities or StopAllAudio needs the strings changed too.
        /// </summary>
        void LevelFail() {
            if (RewardedVideoManger.instance.IsLoaded())
            {
                OpenRevivePanel();
            }
            else
            {
                FadeIn();
                Invoke("LevelFailActivities", GameConstants.FADE_IN_OUT_TIME + 1);
            }
            
        }
        void LevelFailActivities()
        {
            
           
            UIChangesOnLevelFail();
            PlayLevelCompleteOrFailSFX(SoundsEnum.LevelFail.ToString());
            // Audio stops FADE_IN_OUT_TIME + 2 seconds after the fail panel appears, after the
            // fail sound set just above has started.
            Invoke("StopAllAudio", GameConstants.FADE_IN_OUT_TIME + 2);
            

            AdsAnalyticsManager.instance.ShowLevelCompleteFailAds();
            AdsAnalyticsManager.instance.SubmitLevelFailAnalyticEvent();
        }
        void UIChangesOnLevelFail()
        {

            // A fail resets the counter, so the rate prompt needs two completions in a row without
            // a fail.
            PrefsHandler.GetInstance().RATE_US_COUNTER = 0;
            EnableGamePlayPanel(levelFailPanel);


        }
        void LevelComplete() {

            FadeIn();
            Invoke("LevelCompleteActivities", GameConstants.FADE_IN_OUT_TIME + 1);



        }
        void LevelCompleteActivities()
        {

            UIChangesOnLevelComplete();
            PlayLevelCompleteOrFailSFX(SoundsEnum.LevelComplete.ToString());

            AdsAnalyticsManager.instance.ShowLevelCompleteFailAds();
            AdsAnalyticsManager.instance.SubmitLevelCompleteAnalyticEvent();
        }
        void UIChangesOnLevelComplete()
        {

            // Counter 1 becomes 2 and, if not yet rated, the first rate panel opens instead of the
            // result panel. A counter that becomes 3 shows the normal panel, so the prompt appears
            // only at exactly 2 until a fail resets it.
            PrefsHandler.GetInstance().RATE_US_COUNTER++;
            if ((PrefsHandler.GetInstance().RATE_US_COUNTER == 2) && (PrefsHandler.GetInstance().IS_RATED == 0))
            {
                EnableGamePlayPanel(rateUSPanel01);
            }
            else
            {
                EnableGamePlayPanel(levelCompletePanel);
            }

            // Hides the next button on the last level; with LEVELS_COUNT 10, level numbers 9 and
            // above hide it.
            if (PrefsHandler.GetInstance().CURRENT_LEVEL_NO >= GameConstants.LEVELS_COUNT - 1)
            {
                EnableDisableGameObject(nextButton.gameObject, false);
            }
        }
        void SetPrefsAfterlevelComlete()
        {
            for (int i = 0; i < GameConstants.prefNames.Count; i++)
            {
                PlayerPrefs.SetInt(GameConstants.prefNames[i], 1);
            }
        }
        void FadeInOut()
        {

            EnableDisableGameObject(fadeInOutPanel, true);
        }
        void FadeOut()
        {

            EnableDisableGameObject(fadeOutPanel, true);

        }
        void FadeIn()
        {

            EnableDisableGameObject(fadeInPanel, true);
        }
        #endregion

        #region SFX_METHODS
        private void PlayButtonSFX()
        {
            // Button sound is skipped when no SoundManager exists.
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
            
        }
        public void PlayHurtSound()
        {
        }
        public void PlaySound(string soundName)
        {
        }
        public void PlayCheckPointSound()
        {
        }
        public void PlayDeathSound()
        {
        }
        private void PlayLevelCompleteOrFailSFX(string soundName)
        {
            if (SoundManager.instance)
            {
                // The result sound replaces the background track rather than playing over it.
                SoundManager.instance.ChangeBackGroundSound(soundName);
            }         
        }
        #endregion

        #region REVIEW_METHODS
        /// <summary>
        /// Opens on top of whatever is shown, without EnableGamePlayPanel, so other panels keep
        /// their state.
        /// </summary>
        public void OpenRevivePanel()
        {
            revivePanel.SetActive(true);
            StopAllAudio();
        }
        /// <summary>
        /// Closing the panel and reviving health returns play without running any fail routine.
        /// </summary>
        public void VideoReward()
        {
            

            revivePanel.SetActive(false);
            ResumeAllAudio();

            PlayerHealthHandler.instance.ReviveHealth();
        }
        /// <summary>
        /// Runs the fail routine at once, with no fade. That routine schedules StopAllAudio, so the
        /// audio resumed here stops again after the delay.
        /// </summary>
        public void CloseRevivePanel()
        {
            PlayButtonSFX();
            LevelFailActivities();
            ResumeAllAudio();
        }
        #endregion

    }
}
