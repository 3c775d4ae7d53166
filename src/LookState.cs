using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Look state: approaches to stopping distance, faces the player, then picks attack or cover.
/// </summary>
public class LookState : IEnemyState
{
    Animator animator;
    NavMeshAgent agent;
 
    Rigidbody rb;
    EnemyStateBehaviour enemyStateBehaviour;

    public LookState(Animator animator, NavMeshAgent agent, Rigidbody rb,EnemyStateBehaviour enemyStateBehaviour)
    {
        this.animator = animator;
        this.agent = agent;
        this.rb = rb;
        this.enemyStateBehaviour = enemyStateBehaviour;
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
        agent.isStopped = true;


        animator.SetFloat(AnimatorParameter.speed, 0);
        enemyStateBehaviour.currentState = enemyStateBehaviour.attackState;

    }

    public void ToDeathState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.deathState;
    }

    public void ToRunningState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.runningState;
    }

    public void ToLookState()
    {
        Debug.Log("Already in Look State");
    }

    public void UpdateState()
    {
        agent.SetDestination(enemyStateBehaviour.player.position);
        
        agent.isStopped = false;
        // Beyond 15 units the enemy switches to running, but the rest of this update still runs on
        // the same frame.
        if (Vector3.Distance(agent.transform.position, enemyStateBehaviour.player.position)>15)
        {
            ToRunningState();
        }
        animator.SetFloat(AnimatorParameter.speed, 0.5f);

        // pathPending is checked because remainingDistance is not valid until the path has been
        // computed.
        if (agent.remainingDistance < agent.stoppingDistance && !agent.pathPending)
        {
            // An unmasked 15-unit sphere, so each Player-tagged collider in range triggers its own
            // roll.
            Collider[] playerColliders = Physics.OverlapSphere(agent.transform.position, 15f);
            foreach (var collider in playerColliders)
            {
                if (collider.gameObject.CompareTag("Player"))
                {
                    Vector3 aimDir = (collider.transform.position - rb.transform.position).normalized;
                    Quaternion targetRot = Quaternion.LookRotation(aimDir);
                    rb.transform.rotation = Quaternion.Lerp(rb.transform.rotation, targetRot, 15 * Time.deltaTime);
                    float probA = UnityEngine.Random.value;
                    /*
                     In real life the look state is very realistic because only combat grounds have peaple that stays very long
                    time peaking at each other, so it's normal to have it in our game, but to change the gameplay of it, 
                    we've added sometimes the transition to another state sometimes we take cover sometimes we attack
                    but in game chosse to have 80% change to go to attack state and only 20% chance to take cover
                     */
                    if (probA < .8f)
                    {
                        Debug.Log("To Attck State");
                        ToAttackState();
                    }
                    else
                    {
                        ToCoverState();
                    }
                }
            }
        }
    }

    public void ToCoverState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.coverState;
    }
}
