/*
 * Keeps a play-energy meter that refills one unit per energyRefillTime minutes, even while the
 * game is closed. Awake loads the saved state, and OnDisable writes it back. DeductEnergy spends
 * energy and starts the refill clock. Each LateUpdate subtracts real elapsed time from the
 * countdown, refreshes the text fields and adds energy when the countdown runs out. The elapsed
 * time is measured from the saved exit time on the first frame, so offline time counts toward the
 * refill.
 */
using UnityEngine;
using BayatGames.SaveGamePro;
using TMPro;
using UnityEngine.UI;
using System;


namespace LorneVex{
	[DevClassHeader("Energy Handler")]
	public class EnergyHandler : DevMonoBehaviour{

		#region UI_Elements
		[Header("----- Gameplay UI -----")]
		[DevEditorToolbar("UI Elements")]
		public Text energyText; 							//------> Represents Energy to be sent
		public Text recoveryTimeText; 				//------> Represents Recovery tot be sent
		public GameObject energyTimePanel;
		public GameObject energyValuePanel;
		[Header("----- Energy Panel  UI -----")]
		public TextMeshProUGUI energyPanelCurrentEnergyText;
		public TextMeshProUGUI energyPanelRecoveryTimeText;
		public TextMeshProUGUI energyPanelPlayableEnergyPriceText;
		public TextMeshProUGUI energyPanelFullEnergyPriceText;
		public TextMeshProUGUI energyPanelRemainingEnergyText;
		public TextMeshProUGUI energyPanelPlayableEnergyText;
		#endregion UI_Elements

		#region Energy
		[Header("----- Energy Values -----")]
		[DevEditorToolbar("Energy Data")]
		[Tooltip("Minutes to refill energy")]
		public int energyRefillTime; 					//------> Represents time after which energy will be refeilled
		[Tooltip("Total energy available")]
		public int maxEnergy; 								//------> Represents total amount of energy
		[Tooltip("Current energy")]
		public int currentEnergy; 						//------> Represents current energy
		[Tooltip("Uncompleted stage energy dedcution")]
		public int uncompletedEnergyValue;
		[Tooltip("Completed stage energy dedcution")]
		public int completedEnergyValue;
		#endregion Energy

		#region Energy_Recovery_Price
		[Header("----- Energy Recovery Price -----")]
		[Tooltip("Played energy dedcution")]
		public int perSellEnergyPrice;
		#endregion Energy_Recovery_Price

		#region Private_Members

		private DateTime exitTime;                    //------> Represents time at exit
		private DateTime presentTime;                 //------> Represents preset time

		private DateTime previousTime;               //------>previous time
		private bool needToRefill;                  //------> If we need to refil or not

		/// <summary>
		/// Seconds left until the next unit is added. It can go negative when a long gap covers
		/// several units, and the remainder carries into the next period.
		/// </summary>
		private int secondsToRefill;              //------> Represents total seconds to refill

		private int prevTimeTemp;                 //------> Represents previous time in seconds

		private int currTimeTemp;                 //------> Represents current time in seconds

		#endregion Private_Members

		#region Save_Keys
		private string EXIT_TIME_KEY = "ExitTime";
		private string CURRENT_ENERGY_KEY = "CurrentEnergy";
		private string NEED_TO_REFILL_KEY = "NeedToRefill";
		private string SECONDS_TO_REFILL_KEY = "SecondsToRefill";
		#endregion Save_Keys

		#region Make_Singleton
		public static EnergyHandler instance;
		#endregion Make_Singleton

		#region MonoBehaviour_Methods
		private void Awake()
		{
			// The singleton must be set before loading. The load reads maxEnergy and
			// energyRefillTime from the inspector as defaults.
			MakeSingleton();
			LoadEnergyData();
		}	

		private void MakeSingleton()
		{
			if (instance == null)
			{
				instance = this;
			}
			else if (instance != this)
			{
				Destroy(gameObject);
			}
			gameObject.name = "[HANDLER]- ENERGY_HANDLER";
		}
		#endregion MonoBehaviour_Methods

		#region Load_Save
		private void LoadEnergyData()
		{
			// The defaults apply on a first run or after Delete: exit time now, full energy, no
			// refill pending, and a full period of energyRefillTime * 60 seconds.
			exitTime = SaveGame.Load<DateTime>(EXIT_TIME_KEY,DateTime.Now);
			currentEnergy = SaveGame.Load<int> (CURRENT_ENERGY_KEY,maxEnergy);
			needToRefill = SaveGame.Load<bool>(NEED_TO_REFILL_KEY,false);
			secondsToRefill = SaveGame.Load<int>(SECONDS_TO_REFILL_KEY,energyRefillTime * 60);

			// The timer starts from the exit time, so the first elapsed measurement covers the
			// time spent offline.
			presentTime = exitTime;
		}
		#endregion Load_Save

		#region Energy_Methods
		/// <summary>
		/// No balance check is made here, and energy can drop below the cost. IsPlayableEnergy
		/// answers whether the cost fits.
		/// </summary>
		public void DeductEnergy(eEnergyDeductionType energyDeductionType){

			switch (energyDeductionType) {
			case eEnergyDeductionType.UncompletedLevel:
				currentEnergy -= uncompletedEnergyValue;
				break;
			case eEnergyDeductionType.CompletedLevel:
				currentEnergy -= completedEnergyValue;
				break;
			}

			// Resetting the clock keeps the time before this deduction from counting toward the
			// refill.
			presentTime = DateTime.Now;

			needToRefill = true;
		}

		/// <summary>
		/// Example: with currentEnergy 3 and uncompletedEnergyValue 5 this returns false. An
		/// unlisted deduction type also returns false.
		/// </summary>
		public bool IsPlayableEnergy(eEnergyDeductionType energyDeductionType){

			switch (energyDeductionType) {
			case eEnergyDeductionType.UncompletedLevel:
				if (currentEnergy >= uncompletedEnergyValue) {
					return true;
				} 
				return false;
			case eEnergyDeductionType.CompletedLevel:
				if (currentEnergy >= completedEnergyValue) {
					return true;
				} 
				return false;
			}
			return false;
		}

		private void LateUpdate()
		{
			if (needToRefill)
			{
				// While refilling, this alternates between the value panel (countdown divisible by
				// 5) and the timer panel (otherwise).
				if (secondsToRefill % 5 == 0)
				{
					energyValuePanel.SetActive(true);
					energyTimePanel.SetActive(false);
				}
				else
				{
					energyTimePanel.SetActive(true);
					energyValuePanel.SetActive(false);
				}

				if (secondsToRefill / 60 > 0)
				{
					// Example: 125 seconds shows as "2m5s". Below a minute, only seconds show,
					// such as "45s".
					recoveryTimeText.text = (secondsToRefill / 60) + "m" + (secondsToRefill % 60) + "s";
					energyPanelRecoveryTimeText.text = (secondsToRefill / 60) + "m" + (secondsToRefill % 60) + "s";
				}
				else
				{
					recoveryTimeText.text = (secondsToRefill % 60) + "s";
					energyPanelRecoveryTimeText.text = (secondsToRefill % 60) + "s";
				}

				energyText.text = currentEnergy.ToString();
				energyPanelCurrentEnergyText.text = currentEnergy.ToString();
				energyPanelRemainingEnergyText.text = (maxEnergy - currentEnergy).ToString();
				energyPanelPlayableEnergyText.text = uncompletedEnergyValue.ToString();
				secondsToRefill -= TimeFrameBetweenLateUpdateFrames();

				if (secondsToRefill <= 0)
				{
					// Only one unit is added per frame. With a 300 s period and a countdown of
					// -800, this leaves -500, so another unit is added on the next frame until the
					// debt is paid.
					currentEnergy++;
					energyPanelRemainingEnergyText.text = (maxEnergy - currentEnergy).ToString();
					UpdateEnergyPrice();
					secondsToRefill = secondsToRefill + (energyRefillTime * 60);
					if (currentEnergy == maxEnergy)
					{
						needToRefill = false;
					}
				}
			}
			else
			{
				energyTimePanel.SetActive(false);
				energyValuePanel.SetActive(true);
				energyText.text = currentEnergy.ToString();
				energyPanelCurrentEnergyText.text = currentEnergy.ToString();
				// Outside a refill, the countdown is held at a full period, so it starts fresh
				// after the next deduction.
				secondsToRefill = energyRefillTime * 60;
			}
		}

		private int TimeFrameBetweenLateUpdateFrames()
		{
			previousTime = presentTime;
			presentTime = DateTime.Now;

			// Both in seconds from the start of the present day, so a month of any length counts right.
			prevTimeTemp = (int)(previousTime - presentTime.Date).TotalSeconds;
			currTimeTemp = (int)(presentTime - presentTime.Date).TotalSeconds;

			// Elapsed time is capped at the time needed to fill all missing units. With 5 minutes
			// per unit and 3 missing, any gap over 900 s counts as 900.
			if (Mathf.Abs(prevTimeTemp - currTimeTemp) > (energyRefillTime * 60 * (maxEnergy - currentEnergy)))
			{
				return (energyRefillTime * 60 * (maxEnergy - currentEnergy));
			}

			return Mathf.Abs(prevTimeTemp - currTimeTemp);
		}

		private void UpdateEnergyPrice()
		{
			energyPanelPlayableEnergyPriceText.text = (uncompletedEnergyValue * perSellEnergyPrice).ToString();
			// Example: with 4 units missing at a price of 10, the full refill shows 40.
			energyPanelFullEnergyPriceText.text = ((maxEnergy - currentEnergy) * perSellEnergyPrice).ToString() ;
		}
		#endregion Energy_Methods

		#region Save_Methods
		private void OnDisable()
		{
			SaveEnergyData();
		}

		private void SaveEnergyData()
		{
			exitTime = DateTime.Now;

			SaveGame.Save<DateTime>(EXIT_TIME_KEY, exitTime);
			SaveGame.Save<int>(CURRENT_ENERGY_KEY, currentEnergy);
			SaveGame.Save<bool>(NEED_TO_REFILL_KEY, needToRefill);
			SaveGame.Save<int>(SECONDS_TO_REFILL_KEY, secondsToRefill);
		}

		/// <summary>
		/// After deletion the next load uses defaults: full energy and no refill pending. The
		/// handler takes them at once, so its save on disable keeps them.
		/// </summary>
		public void Delete()
		{
			SaveGame.Delete(EXIT_TIME_KEY);
			SaveGame.Delete(CURRENT_ENERGY_KEY);
			SaveGame.Delete(NEED_TO_REFILL_KEY);
			SaveGame.Delete(SECONDS_TO_REFILL_KEY);
			LoadEnergyData();
		}
		#endregion Save_Methods
	}
}
