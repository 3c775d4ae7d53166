using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// The player's silver and gold, kept in PlayerPrefs so they last across runs. Every change
	/// saves at once and sends EventHandler.OnCurrencyUpdate. Spending does not check the balance;
	/// callers compare currentSilver or currentGold with the price first.
	/// </summary>
	[DevClassHeader("Virtual Currency Manager")]
	public class VirtualCurrencyManager : DevMonoBehaviour{

		public static VirtualCurrencyManager instance;

		string silverCurrency = "SilverCurrency";
		string goldCurrency = "GoldCurrency";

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

		public int currentSilver { 

			get {
				// A fresh install starts with no silver.
				return PlayerPrefs.GetInt (silverCurrency, 0);
			}

			set {
				PlayerPrefs.SetInt (silverCurrency, value);
				PlayerPrefs.Save ();
				EventHandler.OnCurrencyUpdate.Send ();
			}
		}

		public int currentGold { 

			get {
				// A fresh install starts with no gold.
				return PlayerPrefs.GetInt (goldCurrency, 0);
			}

			set {
				PlayerPrefs.SetInt (goldCurrency, value);
				PlayerPrefs.Save ();
				EventHandler.OnCurrencyUpdate.Send ();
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
