/*
 * Exposes the player's XP level and XP progress as properties stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex{
	[DevClassHeader("XP Handler")]
	public class XPHandler : DevMonoBehaviour{

		public Text xpText;
		public Image xpIncrementBar;

		string playerXP = "PlayerXP";
		string xpIncrementProgress = "XPIncrementProgress";

		public int PLAYER_CURRENT_XP { 

			get {
				// XP defaults to 1 and progress to 0. Every set saves at once.
				return PlayerPrefs.GetInt (playerXP, 1);
			}

			set {
				PlayerPrefs.SetInt (playerXP, value);
				PlayerPrefs.Save ();
			}
		}

		public float PLAYER_CURRENT_XP_PROGRESS { 

			get {
				return PlayerPrefs.GetFloat (xpIncrementProgress, 0.0f);
			}

			set {
				PlayerPrefs.SetFloat (xpIncrementProgress, value);
				PlayerPrefs.Save ();
			}
		}
	}
}
