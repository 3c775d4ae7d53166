/*
 * Moves a NavMeshAgent character along a looping list of waypoints. It stays still until the
 * "FoxManListener" event sets canRun and starts the Run animation. On contact it plays DOTween
 * animation "1" on every DOTweenAnimation under a collider tagged "Door", and it destroys itself
 * on reaching an object named "Destination".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

public class FoxmanAIController : MonoBehaviour
{
    private NavMeshAgent agent;
    private Animator animator;
    private int nextWayPoint = 0;
    public Transform[] wayPointList;
    private bool canRun = false;
    private UnityAction foxManRunListener;
    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        foxManRunListener = new UnityAction(MakeFoxManRun);
    }

    private void MakeFoxManRun()
    {
        canRun = true;
        animator.SetBool("Run", true);
    }
    // Start is called before the first frame update
    void Start()
    {
     
    }

    private void OnEnable()
    {
        EventManager.StartListening("FoxManListener", foxManRunListener);
    }

    private void OnDisable()
    {
        EventManager.StopListening("FoxManListener", foxManRunListener);
    }
    // Update is called once per frame
    void Update()
    {
        if (canRun)
        {
            // The destination is set again every frame. The index only moves on once a path exists
            // and the agent is within stopping distance.
            agent.destination = wayPointList[nextWayPoint].position;
            agent.isStopped = false;

            // While the path is still pending, remainingDistance can read zero, which would skip
            // waypoints without the pathPending check.
            if ((agent.remainingDistance <= agent.stoppingDistance) && !agent.pathPending)
            {
                // Wraps to the start of the list. For example, with 3 waypoints, index 2 goes to
                // 0.
                nextWayPoint = (nextWayPoint + 1) % wayPointList.Length;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.gameObject.CompareTag("Door"))
        {
            DOTweenAnimation[] doorTweens = other.GetComponentsInChildren<DOTweenAnimation>();
            for (int i = 0; i < doorTweens.Length; i++)
            {
                doorTweens[i].DOPlayById("1");
            }
        }
        if (other.transform.gameObject.name == "Destination")
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerExit(Collider other)
    {

    }

    private void OnDestroy()
    {

    }
}
