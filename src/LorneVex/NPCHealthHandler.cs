/*
 * Tracks an NPC's health, scales a fill bar to match and raises events. The UnityEvent subclasses
 * are serializable wrappers for the death and damage events. OnEnable restores full health.
 * TakeDamage spawns a hit effect, subtracts the damage and updates the bar. When health reaches
 * zero or below, the NPC is marked dead and the global weapon-kill and enemy-dead events are
 * broadcast.
 */
using UnityEngine;
using UnityEngine.Events;
namespace LorneVex{
	[System.Serializable]
	public class OnDead : UnityEvent{

	}

	[System.Serializable]
	public class OnReceiveDamage : UnityEvent<DevDamage>{

	}

	[DevClassHeader("NPC Health Handler")]
	public class NPCHealthHandler : DevMonoBehaviour{

        /// <summary>
        /// Universal Health Status
        /// Health Amount can be 0 to 100
        /// Default's to 100
        /// </summary>
		[Header("--- Health & Stamina ---")]
		public float maxHealth = 100.0f;
		[HideInInspector]
		public OnReceiveDamage onReceiveDamage = new OnReceiveDamage();
		[HideInInspector]
		public OnDead onDead = new OnDead();
		public float healthRecovery = 0.0f;

        /// <summary>
        /// Reference to healthbar elemntes
        /// </summary>
		[HideInInspector]
		public Transform lookAtTarget;
		[Tooltip("Check this if you want Health Bar to lookAt some Target, most prefrebaly Main Camera")]
		public bool useLookAtFeature;
		public GameObject fillBar;
		private Vector3 barScale;

		private void OnEnable(){
			SetCurrentHealth();
		}

		public void SetCurrentHealth(){
			currentHealth = maxHealth;
			// The bar's current scale is captured here so later updates change only x and keep y
			// and z.
			barScale = fillBar.transform.localScale;
			isDead = false;
		}

		public float currentHealth;
		[HideInInspector]
		public bool isDead = false;
        private eWeaponTypes killedByWeapon;
		public void TakeDamage(DevDamage damage, eWeaponTypes weaponTpye){
			// Once dead, further hits are ignored, so the kill events fire only once per life.
			if (isDead) {
				return;
			}

			// The effect sits on the NPC's vertical axis at the hit height. It faces away from the
			// hit point, from the hit point toward that position.
			Vector3 hitEffectPosition = new Vector3 (transform.position.x, damage.hitPosition.y, transform.position.z);


			Quaternion rotation = Quaternion.LookRotation (hitEffectPosition - damage.hitPosition);
			SendMessage("TriggerHitParticle", new DevHittEffectInfo(hitEffectPosition, rotation, damage.attackName, null) , SendMessageOptions.DontRequireReceiver);
			currentHealth -= damage.value;
            // The latest weapon is remembered so the kill broadcast credits whichever weapon
            // landed the final hit.
            killedByWeapon = weaponTpye;

			UpdateDamageUI ();
			if (damage.sender != null) { 
				damage.sender.SendMessage ("PlayHitSound", SendMessageOptions.DontRequireReceiver);
			}
			// This fires after UpdateDamageUI, so on a killing blow listeners see isDead already
			// true.
			onReceiveDamage.Invoke (damage);
		}

		private void UpdateDamageUI (){ 

			if (currentHealth > 0) { 
				// Example: 25 of 100 health sets the bar to 0.25 of its width.
				barScale.x = currentHealth / maxHealth;
			} else {
                isDead = true;
                barScale.x = 0f;
                // The bar's parent is hidden, so the whole health bar disappears on death.
                fillBar.transform.parent.gameObject.SetActive(false);
                onDead.Invoke();
                EventHandler.OnWeaponKill.Send(killedByWeapon);
                EventHandler.OnEnemyDead.Send();
			}
			fillBar.transform.localScale = barScale;
		}
	}
}
