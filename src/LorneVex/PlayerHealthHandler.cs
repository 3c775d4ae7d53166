/*
 * Tracks the player's health and armor, mirrors them on two fill-image bars, and raises the
 * level-fail event on death or on touching water. Health starts from whatever the health bar shows
 * when the component is enabled. Damage goes through armor first, which halves it, and then
 * reduces health. Reaching zero marks the player dead, which stops the DevDamage overload until
 * ReviveHealth or SetCurrentHealth clears the flag.
 */
using System;
using LorneVex;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    [DevClassHeaderAttribute("Player Health Handler", true, "icon_v2", false, "")]
    public class PlayerHealthHandler : DevMonoBehaviour
    {
        public Image playerHealthImage;
        public Image playerArmorImage;

        public float currentHealth;
        public float currentArmor;

        [HideInInspector] public bool isDead;

        public static PlayerHealthHandler instance;
        private float damageValue;

        [Header("--- Health & Stamina ---")] [Range(1f, 100f)]
        public float maxHealth = 100f;
        [Range(1f, 70f)] public float maxArmor = 70f;

        private void OnEnable()
        {
            // Set on every enable, so the most recently enabled handler becomes the instance.
            instance = this;
            SetCurrentHealth();
        }

        public void SetCurrentHealth()
        {
            // Health is read from the bar fill on a 0–maxHealth scale. Example: fill 0.6 of 50 gives 30.
            currentHealth = playerHealthImage.fillAmount * maxHealth;
            playerHealthImage.DOFillAmount(currentHealth / maxHealth, 1f);
            isDead = false;
        }

        public void ReviveHealth()
        {
            // The bar jumps to full and then tweens to currentHealth/maxHealth, which stays full.
            playerHealthImage.fillAmount = 1;
            currentHealth = maxHealth;
            currentArmor = maxArmor;
            playerHealthImage.DOFillAmount(currentHealth / maxHealth, 1f);
            playerArmorImage.DOFillAmount(1, 1f);
            isDead = false;
        }

        #region TAKE_DAMAGE

        public void TakeDamage(DevDamage damage, bool hitReaction)
        {
            if (isDead)
                return;

            //spawn hit effect
            Quaternion hitEffectAngle =
                Quaternion.LookRotation(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z) -
                                        damage.hitPosition);
            // The message goes to components on this GameObject. DontRequireReceiver avoids an
            // error when none handles it. The effect sits at the player's x and z and the hit's
            // height, and faces away from the hit point.
            SendMessage("TriggerHitParticle",
                new DevHittEffectInfo(new Vector3(transform.position.x, damage.hitPosition.y, transform.position.z),
                    hitEffectAngle, damage.attackName), SendMessageOptions.DontRequireReceiver);


            currentHealth = TakeDamage(damage.value);
            UpdateDamageUI();

            if (damage.sender != null)
                damage.sender.SendMessage("PlayHitSound", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// While armor remains, damage is halved and taken from both armor and health. Example:
        /// armor 10 and damage 30 give 15, so armor clamps to 0 from -5 and health drops from 100
        /// to 85. This overload does not set isDead; UpdateDamageUI does.
        /// </summary>
        public float TakeDamage(float damgeAmount)
        {
            damageValue = damgeAmount;

            if (currentArmor > 0)
            {
                damageValue = damgeAmount * 0.5f;
                currentArmor -= damageValue;
                currentArmor = currentArmor > 0 ? currentArmor : 0;
                playerArmorImage.fillAmount = currentArmor / maxArmor;
            }

            if (currentHealth > 0)
            {
                currentHealth -= damageValue;
                currentHealth = currentHealth > 0 ? currentHealth : 0;
                playerHealthImage.fillAmount = currentHealth / maxHealth;
            }

            return currentHealth;
        }

        #endregion

        #region LEVEL_END_METHODS

        private void UpdateDamageUI()
        {
            if (currentHealth <= 0)
            {
                isDead = true;
                playerHealthImage.fillAmount = 0;
                // call level failed event
                EventHandler.OnLevelFail.Send();
            }
        }

        #endregion
        private void OnCollisionEnter(Collision col)
        {
            // Contains does a substring match, so any tag that includes Water counts.
            if (col.gameObject.tag.Contains("Water"))
            {
                // call level failed event
                EventHandler.OnLevelFail.Send();
            }
        }
    }
}
