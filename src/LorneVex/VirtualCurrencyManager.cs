using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// The player's silver and gold: the heist player's save (PlayerData.silverCoins and goldenCoins
	/// through DataManager), one wallet for both menus. A change is made on the copy the scene holds
	/// (MainMenuScript.data, GameManager's data), so that its later saves keep it, is saved at once
	/// and sends "ShowCurrency" and EventHandler.OnCurrencyUpdate. Spending does not check the
	/// balance; callers compare currentSilver or currentGold with the price first.
	/// </summary>
	[DevClassHeader("Virtual Currency Manager")]
	public class VirtualCurrencyManager : DevMonoBehaviour{

		public static VirtualCurrencyManager instance;

		private void Awake(){
			MakeSingleton ();
		}

		/// <summary>
		/// The first instance wins and is kept across scenes; a later copy destroys its GameObject.
		/// </summary>
		void MakeSingleton(){
			if (instance == null) {
				instance = this;
			} else if (instance != this) {
				Destroy (gameObject);
			}

			transform.parent = null;
			DontDestroyOnLoad (gameObject);
			name = "[MANAGER]- VIRTUAL_CURRENCY_MANAGER";
		}

		/// <summary>
		/// The scene's copy of the player's save, found as EnergyTimeController finds it; a fresh
		/// load where the scene holds none.
		/// </summary>
		PlayerData data {

			get {
				if (MainMenuScript.instacne != null) {
					return MainMenuScript.data;
				} else if (GameManager.instance != null) {
					return GameManager.instance.data;
				}
				return DataManager.Instance.Load ();
			}
		}

		void Save(PlayerData changed){
			DataManager.Instance.Save (changed);
			EventManager.TriggerEvent ("ShowCurrency");
			EventHandler.OnCurrencyUpdate.Send ();
		}

		public int currentSilver { 

			get {
				return data.silverCoins;
			}

			set {
				PlayerData changed = data;
				changed.silverCoins = value;
				Save (changed);
			}
		}

		public int currentGold { 

			get {
				return data.goldenCoins;
			}

			set {
				PlayerData changed = data;
				changed.goldenCoins = value;
				Save (changed);
			}
		}

		public void AddSilverCurrency(int amount){
			currentSilver += amount;
		}

		public void SubtractSilverCurrency(int amount){
			currentSilver -= amount;
		}

		public void SubtractGoldCurrency(int amount){
			currentGold -= amount;
		}
	}
}
