/*
 * Simpler health and armor component. Start records the starting amounts as totals for scaling the
 * bars. TakeDamage halves damage while armor remains, clamps both values at zero, and calls
 * LevelFailed once health hits zero.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public Image healthBar;
    public Image armorBar;

    public float healthAmount;
    public float armorAmount;

    public float totalHealth;
    public float totalArmor;

    public float damageToDone;

public bool isdead;
    void Start()
    {
        totalArmor = armorAmount;
        totalHealth = healthAmount;
    }


    
    public float TakeDamage(float damgeAmount){
        // Once isdead is set, calls return the current health unchanged and LevelFailed is not
        // called again.
        if(!isdead)
        {
          damageToDone = damgeAmount;

        if(armorAmount>0)
        {
            damageToDone = damgeAmount * 0.5f;
            armorAmount-=damageToDone;
            armorAmount = armorAmount > 0 ? armorAmount : 0;
            armorBar.fillAmount=armorAmount/totalArmor;
        }

        if(healthAmount>0){
            healthAmount-=damageToDone;
              healthAmount = healthAmount > 0 ? healthAmount : 0;
            healthBar.fillAmount = healthAmount/totalHealth;
            if(healthAmount <= 0)
            {
                isdead=true;

                GameManager.instance.LevelFailed();
                Debug.Log("Dead");
            }
        } 
        return healthAmount;     
        }
        return healthAmount;
    }
    
    public void StopTimeOnDeath()
    {
        // Freezes scaled time until something resets it, as MainMenuManager.Awake does.
        Time.timeScale = 0;
    }
}
