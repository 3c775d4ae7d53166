using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// One hit handed to a health handler: the amount taken, where it landed, who dealt it (sent
	/// "PlayHitSound" when set) and the attack's name for the hit effect.
	/// </summary>
	[System.Serializable]
	public class DevDamage{
		public float value;
		public Vector3 hitPosition;
		public Transform sender;
		public string attackName;
	}
}
