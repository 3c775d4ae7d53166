/*
 * Tracks the player's armor and health during a heist. Trigger contacts drive the level flow for
 * doors, the safe, loot and the finish. TakeDamage drains armor before health and runs the death
 * sequence, and Update regenerates both stats and mirrors them onto the GameManager's sliders.
 * Start reads HeistManager.instance, so that singleton must exist first, and its FTUE flag changes
 * both the stats and the trigger branches.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthScript : MonoBehaviour
{
    public float playerHealth;
    public GameObject animationCamera;
    public GameObject mainCamera;
    public GameObject playerDead;
    public float Armor;
    public AudioClip hitClip;
    public AudioClip deathClip;
    AudioSource audioSource;
    [SerializeField]
    float damageBloodAmount = 3f;
    [SerializeField]
    float maxBloodIndication = 0.5f;
    [SerializeField]
    float recoverSpeed = 1f;
    public Slider healthSlider;
    public Slider armorSlider;
    public CameraShake.Properties properties;

    float maxHealth;
    float maxArmor;

    public bool isDead;

    HeistManager heistManager;

    private void Start()
    {
        heistManager = HeistManager.instance;
        // FTUE doubles both stats before the maxima are captured, so regeneration caps at the
        // doubled values: 100 health becomes a 200 cap.
        if (heistManager.isFtue)
        {
            playerHealth *= 2;
            Armor *= 2;
        }
        maxHealth = playerHealth;
        maxArmor = Armor;
        healthSlider = GameManager.instance.healthSlider;
        armorSlider = GameManager.instance.armorSlider;

        //max values
        healthSlider.maxValue = playerHealth;
        armorSlider.maxValue = maxArmor;
        // updarte current values
        healthSlider.value = healthSlider.maxValue;
        armorSlider.value = armorSlider.maxValue;
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // Each tag check is a separate if; a Finish object is hidden here and handled again below
        // to mark the money collected and complete the level.
        if (other.gameObject.CompareTag("Finish"))
        {
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.CompareTag("Safe"))
        {
            
            
                // Disabling the collider keeps the safe from triggering again; the drill is then
                // shown and the defend state set.
                other.enabled = false;
            if (!heistManager.isFtue)
            {
                other.transform.GetChild(0).gameObject.SetActive(false);
            }

            heistManager.currentLevel.drill.SetActive(true);
            heistManager.SetDefendStateForFTUE();
        }
        if (other.gameObject.CompareTag("Loot"))
        {
            // In the FTUE, loot ends the run with an explosion: controls are hidden, chasing stops
            // and every listed enemy is deactivated. Otherwise the van endpoint is revealed,
            // unparented and marked with an off-screen indicator.
            if (heistManager.isFtue)
            {
                FirstTimeUserExperienceScript.instance.DOExplosion(true);
                
                FirstTimeUserExperienceScript.instance.gamePlayControls.SetActive(false);

                EventManager.TriggerEvent("StopChasing");
                for (int i = 0; i < heistManager.enemiesList.Count; i++)
                {
                    heistManager.enemiesList[i].gameObject.SetActive(false);
                }
            }
            else if (!heistManager.isFtue)
            {
                heistManager.currentLevel.levelEndPoint.gameObject.SetActive(true);

                GameManager.instance.informationText.text = "Reach The Van and RunAway";
                GameManager.instance.ShowInformation();

                heistManager.currentLevel.levelEndPoint.SetParent(null);
                GetComponentInChildren<Greyman.OffScreenIndicator>().AddIndicator(heistManager.currentLevel.levelEndPoint, 2);

            }
            // Both paths drop the loot's own indicator and hide the loot.
            GetComponentInChildren<Greyman.OffScreenIndicator>().RemoveIndicator(other.transform);
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.CompareTag("Finish"))

        {
            
            heistManager.isMoneyCollected = true;
            GameManager.instance.LevelComplete();
            
        }
        if (other.gameObject.CompareTag("Door"))
        {
            
            EventManager.TriggerEvent("RunCivilianListener");
            GameManager.instance.informationText.text = "Find the Safe and start the Drill";
            GameManager.instance.ShowInformation();
            // Hiding the door's first child and disabling its collider makes the entry one-time.
            other.transform.GetChild(0).gameObject.SetActive(false);
            other.enabled = false;

        }
    }

    public void TakeDamage(int damage)
    {

        if (isDead)
        {
            return;
        }
        // Armor takes the full hit, and once it reaches 0 health also takes the full hit, not just
        // the overflow. Example: armor 3 and damage 5 give armor -2, so health loses 5 and armor
        // resets to 0.
        Armor -= damage;
        EZCameraShake.CameraShaker.Instance.ShakeOnce(2f, 1.5f, .3f, .3f);

        if (Armor <= 0)
        {
            playerHealth -= damage;
            Armor = 0;


        }

        // MakeEnemiesStopAttacking sets isDead, so the death sequence runs once and later hits
        // return early.
        if (playerHealth <= 0 && !isDead && !GameManager.instance.isGameOver)
        {
            audioSource.PlayOneShot(deathClip);
            MakeEnemiesStopAttacking();
            mainCamera.SetActive(false);
            heistManager.playerDead = Instantiate(playerDead, transform.position, transform.rotation);
            GetComponent<CharacterController>().enabled = false;
            animationCamera.SetActive(true);
            heistManager.DIsableDrill(false);
            GameManager.instance.LevelFailed();
        }

        // The hit sound also plays on the killing blow. With the default 3, blood added is 3 *
        // damage / (health + armor) clamped to 0..1, so damage 10 at health 60 and armor 0 adds
        // 0.5.
        audioSource.PlayOneShot(hitClip);
        // Bloodshot Indicate

        BleedBehavior.BloodAmount += Mathf.Clamp01(damageBloodAmount * damage / (playerHealth + Armor));
    }

    void Update()
    {
        //Recover Health

        recoverSpeed = 5;
        
        // recoverSpeed is set to 5 every frame, so health and armor each regain 5 points per
        // second up to their maxima, whatever the serialized value.
        playerHealth += recoverSpeed * Time.deltaTime;        

        if (playerHealth > maxHealth)
        {
            playerHealth = maxHealth;
        }

        healthSlider.value = playerHealth;

        armorSlider.value = Armor;

        Armor += recoverSpeed * Time.deltaTime;

        if (Armor > maxArmor)
        {
            Armor = maxArmor;
        }
    }


    void MakeEnemiesStopAttacking()
    {
        isDead = true;
        EventManager.TriggerEvent("StopChasing");
    }

}
