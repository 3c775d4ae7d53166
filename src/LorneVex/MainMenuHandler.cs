using UnityEngine;
using LorneVex;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using TMPro;

namespace LorneVex {
	/// <summary>
	/// Holds references for the main menu panels, buttons, texts and loading bar; no behavior is
	/// defined here.
	/// </summary>
	public class MainMenuHandler : DevMonoBehaviour {

		#region UI_Panels
		[DevEditorToolbar("UI Panels")]
		public MenuState menuState; 			//------> Represents states of main menu
		public GameObject mainMenuPanel;		//------> Represents main menu panel
		public GameObject chaptersPanel;        //------> Represents chapters panel
		public GameObject stagePanel;		    //------> Represents stage panel 
		public GameObject storePanel;			//------> Represents store panel
		public GameObject weaponSelectionPanel; //------> Represents weapon selection panel
		public GameObject weaponsPanel;         //------> Represents weapon upgrade panel
		public GameObject boostsPanel;			//------> Represents boost upgrade panel
		public GameObject weaponDetailPanel;    //------> Represents weapon detail panel
		public GameObject loadingPanel;		    //------> Represents loading panel				
		public GameObject sideButtonsPanel;     //------> Represents side buttons panel
		public GameObject silverCurrencyPanel;  //------> Represents silver currency panel
		public GameObject goldCurrencyPanel;    //------> Represents gold currency panel
		public GameObject gameExitPanel;		//------> Represents game exit panel
		public GameObject settingsPanel;		//------> Represents settings panel
		/// <summary>
		/// Panel that shows the energy pool; its texts are assigned on EnergyHandler.
		/// </summary>
		public GameObject energyPanel;			//------> Represents energy panel
		public GameObject itemLockBoxRewardPanel;  //------> Represents Item Reward Panel
		public GameObject weaponPartsLockBoxRewardPanel;
		#endregion UI_Panels

		#region Main_UI
		[Header("----- UI Buttons -----")]
		[DevEditorToolbar("Other UI")]
		public Button removeAdsButton;  //------> Represents removeAdsButton
		public Button restoreButton;    //------> Represents restoreButton
		public Button moreGamesButton;     //------> Represents moreGames button 
		#endregion Main_UI

		#region UI_Text
		[Header("----- UI Text -----")]
		public TextMeshProUGUI energyToDeductText;				//------> Represents the text for amount of energy to deduct from total
		public TextMeshProUGUI storeTabHeadingText;				//------> Represents the text of curr tab in store
		#endregion UI_Text

		#region UI_Images
		[Header("----- UI Images -----")]
		public Image loadingFillImageBar;		//------> Represents the loading fill image bar
		#endregion UI_Images

		#region Main_Handling
		/// <summary>
		/// Unity serializes these as integers, so reordering or inserting members changes values
		/// already set in the inspector. Append new states at the end.
		/// </summary>
		public enum MenuState
		{
			MainMenu, ChapterStageSelection, StageDetail, WeaponSelection, CharaccterSelection, CharacterLocked, Loading, Exit
		}
		#endregion Main_Handling
	}
}
