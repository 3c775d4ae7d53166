/*
 * Holds the gameplay scene's UI references: pause, rate-us, revive, objective, fail and complete
 * panels, fade panels and a next button. It also holds the current GamePlayState. The shown code
 * only declares these for the inspector and adds no behaviour.
 */
using UnityEngine;
using LorneVex;

using UnityEngine.Advertisements;

using UnityEngine.UI;

using UnityEngine.SceneManagement;

using TMPro;

namespace LorneVex {
	public class GamePlayHandler : DevMonoBehaviour {

		#region UI_Panels
		[DevEditorToolbar("UI Panels")]
		public GamePlayState gamePlayState; 
		public GameObject pausePanel;   	
		public GameObject rateUSPanel01;	
		public GameObject rateUSPanel02;    
		public GameObject rateUSPanel03;    
		public GameObject revivePanel;      
		public GameObject objectivePanel;
		public GameObject levelFailPanel;
		public GameObject gamePlayUIPanel;
		public GameObject levelCompletePanel;
		public GameObject fadeInPanel;
		public GameObject fadeOutPanel;
		public GameObject fadeInOutPanel;
		#endregion UI_Panels

		#region Gameplay_UI
		[Header("----- UI Buttons -----")]
		[DevEditorToolbar("Other UI")]
		public Button nextButton;         					//------> Represents next button in UI   
		#endregion Gameplay_UI

		#region Game_Handling
		/// <summary>
		/// The screens the gameplay scene can be in, stored in gamePlayState.
		/// </summary>
		public enum GamePlayState
		{
			Objective, GamePlay, PauseScreen, LevelFail, LevelComplete, RateUs, PinCodeSecurityCamera
		}
		#endregion Game_Handling
	}
}
