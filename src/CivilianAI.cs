/*
 * Runs a civilian that idles until the "RunCivilianListener" event fires, then waits a random
 * delay and, if flagged as a civilian, flees along the level's hostage run waypoints on its
 * NavMeshAgent. It listens for that event only while enabled, and any civilian's death raises it,
 * so one killing sets every listening civilian running. Update walks the waypoints from the
 * nearest one, wrapping around, until a civilianendpoint trigger stops it. Separately,
 * MakeCivilianHostage, called repeatedly while idle, fills the shared hostage slider and turns the
 * civilian into a hostage when it is full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using System.Linq;
using UnityEngine.UI;

[RequireComponent(typeof(Animator), typeof(NavMeshAgent), typeof(AudioSource))]
[RequireComponent(typeof(Rigidbody))]

public class CivilianAI : MonoBehaviour
{
    private enum CivilianAISates { IDLE, RUN, HOSTAGE}

    public AudioClip[] audioClips;
    public Slider hostageIndicator;
    public bool isCivilian;

    [HideInInspector]
    public bool isDead;
    [HideInInspector]
    public bool isAfraid;
    [HideInInspector]
    public bool isHostage;
    [HideInInspector]
    public bool hasRunAway;

    UnityEngine.Events.UnityAction civilianRunListener;

    private NavMeshAgent agent;
    private Rigidbody rb;
    private Animator animator;
    private AudioSource audioSource;

    private int nearestWayPointIndex;
    private CivilianAISates aISates;
    private Camera mainCamera;
    private float randomTimeToRun;

    public List<Transform> wayPoints = new List<Transform>();

    int health = 100;

    void Awake()
    {
        // Built once so StopListening receives the same delegate instance that StartListening
        // registered.
        civilianRunListener = new UnityEngine.Events.UnityAction(SetRunStateForCivilian);
    }


    void OnEnable()
    {
        EventManager.StartListening("RunCivilianListener", civilianRunListener);
    }
    void OnDisable()
    {
        EventManager.StopListening("RunCivilianListener", civilianRunListener);
    }

    void SetRunStateForCivilian()
    {
        StartCoroutine(RunCivilianCoroutine());
    }

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        // Replaces any inspector-assigned list with the current level's path.
        wayPoints = HeistManager.instance.currentLevel.hostageRunPathWayPoints.ToList();
        mainCamera = Camera.main;
        aISates = CivilianAISates.IDLE;
        animator.SetFloat("Speed", 0f);
        hostageIndicator =  GameManager.instance.hostageIndicatorSlider;
        // The integer overload excludes the upper bound, so the delay is 1, 2, 3 or 4 seconds.
        randomTimeToRun = UnityEngine.Random.Range(1, 5);
        animator.SetFloat("IdleIndex", Random.Range(0, 2));
        GetNearestWayPoint();
    }

    IEnumerator RunCivilianCoroutine()
    {
        yield return new WaitForSeconds(randomTimeToRun);
        if (isCivilian)
        {
            aISates = CivilianAISates.RUN;
        }
    }

    void GetNearestWayPoint()
    {
        // Strict less-than keeps the earlier index on ties; an empty list leaves index 0.
        nearestWayPointIndex = 0;
        for (int i = 0; i < wayPoints.Count; i++)
        {
            if(Vector3.Distance(transform.position, wayPoints[i].position) < Vector3.Distance(transform.position, wayPoints[nearestWayPointIndex].position))
            {
                nearestWayPointIndex = i;
            }
        }
    }

    public void TakeDamage()
    {
        // Any hit is fatal; isDead keeps a second hit from repeating the death trigger and events.
        health = 0;
        if(health <= 0 && !isDead)
        {
            animator.SetTrigger("Death");
            agent.isStopped = true;
            agent.enabled = false;
            isDead = true;
            EventManager.TriggerEvent("CivilianDead");
            // Sets every listening civilian fleeing after its own random delay.
            EventManager.TriggerEvent("RunCivilianListener");
            Destroy(gameObject, 5f);
        }
    }

    public void MakeCivilianHostage()
    {
        if(aISates == CivilianAISates.IDLE && !isDead)
        {
            hostageIndicator.gameObject.SetActive(true);
            // Grows by frame time per call, so with maxValue 3 roughly three seconds of continuous
            // calls complete the capture.
            hostageIndicator.value += Time.deltaTime;
            if(hostageIndicator.value >= hostageIndicator.maxValue)
            {
                hostageIndicator.gameObject.SetActive(false);
                animator.SetTrigger("isAfraid");
                animator.SetInteger("HostageAnim", 1);
                aISates = CivilianAISates.HOSTAGE;
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (aISates == CivilianAISates.RUN && !hasRunAway && !isDead)
        {
            agent.SetDestination(wayPoints[nearestWayPointIndex].position);
            agent.isStopped = false;
            animator.SetFloat("Speed", 1.5f);
            // The pathPending check keeps the index from advancing before the new path is
            // computed; with 4 waypoints, index 3 then wraps to 0.
            if (agent.remainingDistance <= agent.stoppingDistance && !agent.pathPending)
            {
                nearestWayPointIndex = (nearestWayPointIndex + 1) % wayPoints.Count;
            }
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Door"))
        {
            if (HeistManager.instance.isFtue)
            {
            }
        }

        if (other.gameObject.CompareTag("civilianendpoint"))
        {
            // hasRunAway keeps Update from restarting the run before the object is destroyed.
            hasRunAway = true;
            agent.isStopped = true;
            aISates = CivilianAISates.IDLE;
            animator.SetFloat("Speed", 0f);
            Destroy(gameObject, 3f);
        }
    }
}
/* Dependencies:
Rigidbody
*/
