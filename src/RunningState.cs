/*
 * Chase state: every frame it sends the NavMeshAgent to the player and eases the animator Speed
 * toward 0.4, handing over to LookState within 15 units. LookState sends the enemy back here
 * beyond that distance.
 */
using UnityEngine;
using UnityEngine.AI;

public class RunningState : IEnemyState
{
    Animator animator;
    NavMeshAgent agent;
    Rigidbody rb;
    EnemyStateBehaviour enemyStateBehaviour;
 
    public RunningState(Animator animator, NavMeshAgent agent, Rigidbody rb,EnemyStateBehaviour enemyStateBehaviour)
    {
        this.animator = animator;
        this.agent = agent;
        this.enemyStateBehaviour = enemyStateBehaviour;
        this.rb = rb;

    }
    public void OnTriggerEnter(Collider other)
    {
    }

    public void OnTriggerExit(Collider other)
    {
    }

    public void OnTriggerStay(Collider othher)
    {
    }
    public void ToAttackState()
    {
     

        enemyStateBehaviour.currentState = enemyStateBehaviour.attackState;
    }

    public void ToDeathState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.deathState;

    }

    public void ToRunningState()
    {
        Debug.Log("Already in Idle State");
    }

    public void ToLookState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.lookState;

    }

    public void UpdateState()
    {
        NavigateTowardsPlayer();
    }

   
    void NavigateTowardsPlayer()
    {
        // The switch happens before the destination is set, so the rest of this method still runs
        // on that frame.
        if (Vector3.Distance(agent.transform.position, enemyStateBehaviour.player.position) < 15)
        {
            ToLookState();
        }
        agent.SetDestination(  enemyStateBehaviour.player.position);
        // Damps Speed toward 0.4 with a damp time of 0.15 s, passing deltaTime times 15 as the
        // step.
        animator.SetFloat(AnimatorParameter.speed, 0.4f, 0.15f, Time.deltaTime * 15f);

    }

    public void ToCoverState()
    {
    }
}
