/*
 * Holds an enemy's components, health, gun and ammo, and runs a state machine of five IEnemyState
 * objects. Awake builds these states with a back-reference to this object, and each one switches
 * state by writing currentState. Update and the trigger callbacks forward to currentState.
 * OnEnable registers the EventManager listeners and takes HeistManager, which Start needs for
 * SetAISettings before entering runningState. ApplyDamage may send a wounded enemy to cover, and
 * at zero health it ragdolls the body and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(AudioSource))]
public class EnemyStateBehaviour : MonoBehaviour
{
    /// <summary>
    /// Starts at the inspector value; SetAISettings adds the level's extra health in Start.
    /// </summary>
    public float health = 100f;
    public Slider healthSlider;

    public EnemyGunSpecs gunSpecs;
    public ParticleSystem shootParticles;
    /// <summary>
    /// Set by DeathCoroutine; after that, ApplyDamage ignores hits.
    /// </summary>
    private bool isdead;


    [HideInInspector]
    public Animator animator;
    [HideInInspector]
    public Rigidbody rb;
    [HideInInspector]
    public NavMeshAgent agent;



    [HideInInspector]
    public RunningState runningState;
    [HideInInspector]
    public LookState lookState;
    [HideInInspector]
    public AttackState attackState;
    [HideInInspector]
    public DeathState deathState;

    [HideInInspector]
    public CoverState coverState;


    /// <summary>
    /// The single active state; states and this class switch by assigning it directly.
    /// </summary>
    [HideInInspector]
    public IEnemyState currentState;

    /// <summary>
    /// Gathered once in Awake, so CoverScript objects created later are not included.
    /// </summary>
    [HideInInspector]
    public CoverScript[] covers;

    public Transform player;
    /// <summary>
    /// Set each frame to currentState.ToString(), which gives the type name unless the state
    /// overrides it.
    /// </summary>
    public string curentStateName;
    [HideInInspector]
    public PlayerHealthScript playerHealth;


    public bool isSwat;


    /// <summary>
    /// Lowered by each Shoot and refilled by ReloadCoroutine.
    /// </summary>
    private int currrentAmmo;

    private bool isReloading;

    private bool isPlayerDead;

    private bool canChase;
    private AudioSource audioSource;

    /// <summary>
    /// Kept in fields so StopListening receives the same delegate instances that StartListening
    /// registered.
    /// </summary>
    private UnityEngine.Events.UnityAction playerDeadListener;
    private UnityEngine.Events.UnityAction startChasingListener;

    private Transform cameraTransform;
    private Greyman.OffScreenIndicator indicator;

    private HeistManager heistManager;

    private Rigidbody[] ragdollRigidBoodies;
    private Collider[] ragdollCollider;
    Collider mainCollider;
    #region MonoBehaviour

    /// <summary>
    /// Relies on Awake having created the listeners and found the indicator.
    /// </summary>
    private void OnEnable()
    {
        EventManager.StartListening("StartChasing", startChasingListener);
        EventManager.StartListening("StopChasing",playerDeadListener);

        indicator.AddIndicator(transform, 1);

        heistManager = HeistManager.instance;
        heistManager.enemiesList.Add(this);

        GetCollidersAndRigidBodies();

    }
  
    /// <summary>
    /// GetComponentsInChildren also returns components on this object itself, so the main collider
    /// and root Rigidbody are made trigger and kinematic along with the ragdoll parts.
    /// </summary>
    void GetCollidersAndRigidBodies()
    {

        mainCollider = GetComponent<Collider>();
        ragdollCollider = GetComponentsInChildren<Collider>();
        ragdollRigidBoodies = GetComponentsInChildren<Rigidbody>();

        foreach (var collider in ragdollCollider)
        {
            collider.isTrigger = true;
        }
        foreach (var rig in ragdollRigidBoodies)
        {
            rig.isKinematic = true;
        }
    }
    /// <summary>
    /// Each collider found in GetCollidersAndRigidBodies must have a Rigidbody on the same object.
    /// Afterwards only the main collider is turned back into a trigger.
    /// </summary>
    void ActiveRagdollOnDeath()
    {
        foreach (var collider in ragdollCollider)
        {
            collider.isTrigger = false;
            collider.GetComponent<Rigidbody>().isKinematic = false;
        }
        mainCollider.isTrigger = true;
    }
    private void OnDisable()
    {
        EventManager.StopListening("StartChasing", startChasingListener);
        EventManager.StopListening("StopChasing",playerDeadListener);

        indicator.RemoveIndicator(transform);

        healthSlider.gameObject.SetActive(false);
        // Removes this instance from the shared enemy list by its index.
        heistManager.enemiesList.RemoveAt(heistManager.enemiesList.IndexOf(this));
    }

    private void Awake()
    {
        // Uses the inspector health for now; SetAISettings raises both values in Start.
        healthSlider.maxValue = health;
        indicator = FindObjectOfType<Greyman.OffScreenIndicator>();

        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        rb = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
        
        // Fills the clip with the inspector clip size; a clipSize set later by SetAISettings takes
        // effect at the first reload.
        currrentAmmo = gunSpecs.clipSize;

        runningState = new RunningState(animator, agent, rb, this);
        lookState = new LookState(animator, agent, rb, this);
        attackState = new AttackState(animator, agent, rb, this);
        deathState = new DeathState(animator, agent, rb, this);
        coverState = new CoverState(animator, agent, rb, this);


        playerDeadListener = StopChasingPlayer;
        startChasingListener = StartChasingPlayer;

        covers = FindObjectsOfType<CoverScript>();

        cameraTransform = Camera.main.transform;
       
    }
    /// <summary>
    /// Turns chasing on, marks the player alive, and lets physics move the root body again.
    /// </summary>
    public void StartChasingPlayer()
    {
        canChase = true;
        isPlayerDead = false;
        GetComponent<Rigidbody>().isKinematic = false;
        
    }
    /// <summary>
    /// Sends the enemy back to runningState by direct assignment, without any state's transition
    /// methods, and stops the walk animation.
    /// </summary>
    void StopChasingPlayer()
    {
        isPlayerDead = true;
        currentState = runningState;
        indicator.RemoveIndicator(transform);
        animator.SetFloat("Speed", 0);
    }

    void Start()
    {
        // Needs an object tagged Player to exist when Start runs.
        player = GameObject.FindWithTag("Player").transform;
        playerHealth = player.GetComponent<PlayerHealthScript>();
        SetAISettings();
        currentState = runningState;

    }

    private void Update()
    {
        healthSlider.value = health;
        healthSlider.transform.LookAt(cameraTransform);

        // States are skipped only when all three hold: dead, player alive, and chasing enabled.
        // Example: once StopChasing has set isPlayerDead, the current state still updates each
        // frame.
        if (isdead && !isPlayerDead && canChase)
        {
            return;
        }
        currentState.UpdateState();
        curentStateName = currentState.ToString();
    }
   
   

    #endregion
   
    #region CoRoutinesSetup
    /// <summary>
    /// While not reloading, restarts the muzzle particles, plays the fire sound and spends one
    /// round. The animator's isReloading flag is refreshed on every call.
    /// </summary>
    public void Shoot()
    {
        if (!isReloading)
        {
            var muzzleParticles = gunSpecs.muzzleFlash.GetComponent<ParticleSystem>();
            muzzleParticles.Stop();
            muzzleParticles.Play();

            PlayAudioClip(gunSpecs.fireClip);

            gunSpecs.muzzleFlash.SetActive(true);
            animator.SetFloat(AnimatorParameter.speed, 0);
            
            shootParticles.Play();


            currrentAmmo--;
            // Example: with clipSize 30, the 30th shot reaches 0 and starts a 1.5 s reload.
            if (currrentAmmo <= 0)
            {
                isReloading = true;
                StartCoroutine(ReloadCoroutine());
            }
        }
       
        animator.SetBool(AnimatorParameter.isReloading, isReloading);

    }
    /// <summary>
    /// Skipped while the source is still playing, so a shot fired before the previous clip ends
    /// makes no new sound.
    /// </summary>
    public void PlayAudioClip(AudioClip clip)
    {
        if (!audioSource.isPlaying)
        {
            audioSource.clip = clip;
            audioSource.Play();
        }
        
    }
    IEnumerator ReloadCoroutine()
    {
        animator.SetBool(AnimatorParameter.shoot, false);
        animator.SetTrigger(AnimatorParameter.reload);
        yield return new WaitForSeconds(1.5f);
      
        isReloading = false;
        currrentAmmo = gunSpecs.clipSize;
        // Restores the full clip and the Shoot flag after the 1.5 s wait.
        animator.SetBool(AnimatorParameter.shoot, true);
    }
    private void OnTriggerEnter(Collider other)
    {
        currentState.OnTriggerEnter(other);
    }
    private void OnTriggerExit(Collider other)
    {
        currentState.OnTriggerExit(other);

    }
    private void OnTriggerStay(Collider other)
    {
        currentState.OnTriggerStay(other);

    }
    public void ApplyDamage(float damage)
    {
        // A dead body takes no more hits, so its kill is counted once.
        if (isdead)
            return;
        // At 30 health or less, each hit has a 50% chance of switching straight to coverState.
        // Example: 100 health minus 80 damage leaves 20, then a coin flip decides.
        animator.SetTrigger("Hit");
        health -= damage;
        if (health <= 30)
        {
            if (UnityEngine.Random.value>0.5f)
            {
                currentState = coverState;
            }
           
        }
        if (health <= 0)
        {
            ActiveRagdollOnDeath();
            gunSpecs.gunObject.SetActive(false);
            animator.enabled = false;
            EventManager.TriggerEvent("KillCounter");
            // The guard keeps the death transition from being entered twice.
            if (currentState!=deathState)
            {
                currentState.ToDeathState();
            }
            
            healthSlider.gameObject.SetActive(false);
            // StartCoroutine runs DeathCoroutine up to its first yield at once, so isdead is
            // already true before ApplyDamage returns.
            StartCoroutine(DeathCoroutine());
        }

    }
    /// <summary>
    /// Frees any cover this enemy holds, disables the capsule collider, and schedules the object
    /// for destruction 5 s later.
    /// </summary>
    IEnumerator DeathCoroutine()
    {
        isdead = true;
        if (coverState.isInCover)
        {
            coverState.coverScript.hasEnemy = false;
        }
        GetComponent<CapsuleCollider>().enabled = false;

        Destroy(gameObject,5f);
        yield return new WaitForSeconds(0);
    }

    IEnumerator MuzzleFlashCoroutine()
    {
        yield return new WaitForSeconds(gunSpecs.fireRate);
        gunSpecs.muzzleFlash.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Serializable so it can be set in the inspector. fireRate is the seconds between shots in
    /// AttackState. Start overwrites fireRate, clipSize and damgePerHit with the level settings.
    /// AttackState casts damgePerHit to int, so 12.7 deals 12.
    /// </summary>
    [System.Serializable]
    public class EnemyGunSpecs
    {
        public string gunName;
        public float fireRate;
        public int clipSize;
        public float damgePerHit;
        public float range;
        public GameObject muzzleFlash;
        public AudioClip fireClip;
        public Transform shootOrigin;
        public LineRenderer gunLineRenderer;
        public GameObject gunObject;
    }

    #region levelSettings
    void OnDestroy()
    {
    }
    /// <summary>
    /// In order to make the game harder, we will set these level settings depending on the settings we've set in the scriptable object inside heistManager 
    /// </summary>
    void SetAISettings()
    {
        // Adds to the inspector health, and raises the slider's maximum set in Awake to match.
        health += heistManager.recomndedEnemyHealth;
        healthSlider.maxValue = health;
        // isSwat picks the assault rifle settings; otherwise the plain gun settings are used.
        if (isSwat)
        {
            gunSpecs.fireRate = heistManager.currentLevel.levelAISettingForAssaultRiflle.fireRate;
            gunSpecs.clipSize = heistManager.currentLevel.levelAISettingForAssaultRiflle.clipSize;
            gunSpecs.damgePerHit = heistManager.currentLevel.levelAISettingForAssaultRiflle.damagePerHit;
        }
        if (!isSwat)
        {
            gunSpecs.fireRate = heistManager.currentLevel.levelAISettingsForGun.fireRate;
            gunSpecs.clipSize = heistManager.currentLevel.levelAISettingsForGun.clipSize;
            gunSpecs.damgePerHit = heistManager.currentLevel.levelAISettingsForGun.damagePerHit;
        }
    }
    #endregion
}

/// <summary>
/// Names of animator parameters shared by the state classes; these are mutable static fields, not
/// constants.
/// </summary>
public class AnimatorParameter
{
    public   static string death="Dead";
    public  static string speed="Speed";
    public static string reload="Reload";
    public static string shoot="Shoot";
    public static string hit="Hit";
    public static string isReloading="isReloading";

}
