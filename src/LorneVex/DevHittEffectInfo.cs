using UnityEngine;

namespace LorneVex{
	/// <summary>
	/// Sent with the "TriggerHitParticle" message: where and how a hit effect is placed, the attack
	/// that caused it, and optionally the transform that received it.
	/// </summary>
	public class DevHittEffectInfo{
		public Vector3 position;
		public Quaternion rotation;
		public string attackName;
		public Transform receiver;

		public DevHittEffectInfo(Vector3 position, Quaternion rotation, string attackName = "", Transform receiver = null){
			this.position = position;
			this.rotation = rotation;
			this.attackName = attackName;
			this.receiver = receiver;
		}
	}
}
