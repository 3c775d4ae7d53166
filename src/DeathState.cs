/*
 * Final state of an enemy: every transition and trigger handler is empty, so nothing in this class
 * moves the enemy out of it, and each update only makes the enemy's root Rigidbody kinematic.
 */
using UnityEngine;
using UnityEngine.AI;

public class DeathState : IEnemyState
{
    private Animator animator;
    private NavMeshAgent agent;
    private Rigidbody rb;
    private EnemyStateBehaviour enemyStateBehaviour;

    public DeathState(Animator animator,NavMeshAgent agent,Rigidbody rb, EnemyStateBehaviour enemyStateBehaviour)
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
    }

    public void ToDeathState()
    {
      
    }

    public void ToRunningState()
    {
    }

    public void ToLookState()
    {
    }

    public void UpdateState()
    {
        // Runs only on frames where EnemyStateBehaviour.Update does not return early.
        rb.isKinematic = true;
    }

    public void ToCoverState()
    {
   
    }
}
