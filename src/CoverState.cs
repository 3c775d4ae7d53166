/*
 * Sends an enemy to the first unclaimed CoverScript in the scene, holds it there, and returns it
 * to AttackState on timers or when the player comes close. UpdateState moves the transform
 * straight toward a free cover while the agent is stopped. The claim itself happens only when the
 * enemy's trigger touches a collider tagged Cover. OnTriggerStay then keeps the enemy pinned and
 * facing the cover. The hasEnemy flag on each CoverScript is shared by all enemies. It is released
 * in ToAttackState or by EnemyStateBehaviour's DeathCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class CoverState : IEnemyState
{
    Animator animator;
    NavMeshAgent agent;
    Rigidbody rb;
    EnemyStateBehaviour enemyStateBehaviour;

    /// <summary>
    /// True only from a successful claim in TakeCover(Collider) until ToAttackState; DeathCoroutine
    /// reads it to decide whether to free the cover.
    /// </summary>
    public bool isInCover;
    public bool hasDestinaion;
     /// <summary>
     /// Public so EnemyStateBehaviour can release this cover when the enemy dies.
     /// </summary>
     public  CoverScript coverScript;
    /// <summary>
    /// Countdown to the next break from cover: 8 s the first time, 5 s after each reset.
    /// </summary>
    float timeBetweenShoot = 8;
    /// <summary>
    /// Counts down on every UpdateState, including while still walking to cover, and carries over
    /// between visits to this state.
    /// </summary>
    float timeInCoverState = 10;//time to stay in cover state 
    public CoverState(Animator animator, NavMeshAgent agent, Rigidbody rb,EnemyStateBehaviour enemyStateBehaviour)
    {
        this.animator = animator;
        this.agent = agent;
        this.rb = rb;
        this.enemyStateBehaviour = enemyStateBehaviour;
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Cover"))
        {
            TakeCover(other);
        }

    }

  

    void TakeCover(Collider other)
    {
       
        // Looked up in parents, so the Cover-tagged trigger can be a child of the object holding
        // CoverScript.
        coverScript = other.GetComponentInParent<CoverScript>();
        // A cover already claimed by another enemy sends this one to attack instead.
        if (coverScript.hasEnemy)
        {
            ToAttackState();
        }
        else
        {
            coverScript.hasEnemy = true;
            //set the enemy in this position in cover position;
            agent.transform.position = coverScript.coverTransform.position;
            //set animation
            animator.SetFloat(AnimatorParameter.speed, 0);
            // coverId selects which cover pose the animator plays.
            animator.SetInteger("coverId", coverScript.coverId);

            isInCover = true;
            animator.SetBool("iscovering",true);
        }

    }
    public void OnTriggerExit(Collider other)
    {
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Cover"))
        {
            if (isInCover)
            {
                // Pulls the enemy back onto the cover point at up to 5 units per second while it
                // stays in the trigger.
                agent.transform.position = Vector3.MoveTowards(this.agent.transform.position,coverScript.coverTransform.position,5*Time.deltaTime);
                //ray cast 
                RaycastHit hit;

                // The ray starts at height 1.3, half a unit ahead on z, and points toward the
                // cover's centre at the same height, reaching at most 4 units.
                Vector3 targetvec = new Vector3(coverScript.transform.position.x, 1.3f, coverScript.transform.position.z) - new Vector3(agent.transform.position.x, 1.3f, agent.transform.position.z + .5f);
                if (Physics.Raycast(new Vector3(agent.transform.position.x, 1.3f, agent.transform.position.z+.5f), targetvec, out hit, 4))
                {
                    Debug.DrawRay(new Vector3(agent.transform.position.x, 1.3f, agent.transform.position.z + .5f), targetvec*hit.distance, Color.yellow);
                    // Only a hit on an object with CoverScript turns the enemy to face along the
                    // hit surface normal.
                    if (hit.collider.gameObject.GetComponent<CoverScript>() != null)//if we hitted the cover
                    {
                        Quaternion targetRot = Quaternion.LookRotation(hit.normal);
                        agent.transform.rotation = Quaternion.Lerp(agent.transform.rotation, targetRot, 15 * Time.deltaTime);   
                    }

                }

                
                // No layer mask here: any collider within 5 units that is tagged Player ends the
                // cover.
                Collider[] playerColliders = Physics.OverlapSphere(agent.transform.position, 5f);
                foreach (var collider in playerColliders)
                {
                       if (collider.gameObject.CompareTag("Player"))
                      {
                        ToAttackState();
                      }
                }



            }
        }
    }
    /// <summary>
    /// Steps the enemy back along -z by one frame's movement at 5 units per second, resumes the
    /// agent, releases any held cover, clears the cover animations and switches state.
    /// </summary>
    public void ToAttackState()
    {
        //adjust oin cover then go attack
        agent.transform.position = Vector3.MoveTowards(agent.transform.position, new Vector3(agent.transform.position.x, agent.transform.position.y, agent.transform.position.z - 3), 5 * Time.deltaTime);

        agent.isStopped = false;
        // When TakeCover(Collider) found the cover taken, isInCover is still false, so the other
        // enemy's claim is left in place.
        if (isInCover)
        {
            isInCover = false;
            coverScript.hasEnemy = false;
        }
        

        animator.SetFloat(AnimatorParameter.speed, 0);
        animator.SetBool("iscovering", false);
        enemyStateBehaviour.currentState = enemyStateBehaviour.attackState;
    }

    public void ToCoverState()
    {

    }

    public void ToDeathState()
    {

        enemyStateBehaviour.currentState = enemyStateBehaviour.deathState;


    }

    public void ToLookState()
    {
        
    }

    public void ToRunningState()
    {
        
    }

    /// <summary>
    /// Checked in order: the stay timer, then the player being closer than 3 units, then walking to
    /// cover or counting down to the next shot.
    /// </summary>
    public void UpdateState()
    {
       
            timeInCoverState -= Time.deltaTime;
            if (timeInCoverState < 0)
            {
                

                // Example: after the first 10 s, the next stay is a whole number of seconds from 5
                // to 9.
                timeInCoverState = UnityEngine.Random.Range(5, 10);
                ToAttackState();
                return;
            }
        if (Vector3.Distance(agent.transform.position,enemyStateBehaviour.player.transform.position)<3)
        {
            ToAttackState();
            return;
        }

        if (!isInCover)
        {
           
            TakeCover();

        }
        else if (isInCover)
        {
            // When the countdown runs out it resets to 5, and ShootWhileCover leaves cover by
            // switching to AttackState.
            timeBetweenShoot -= Time.deltaTime;
            if (timeBetweenShoot<=0)
            {
                timeBetweenShoot = 5;
                ShootWhileCover();

            }
        }
                    

        
    }
    /// <summary>
    /// The enemy shoot in cover eitherly after one time than leaves its cover or shoot while hiding
    /// </summary>
    void ShootWhileCover()
    {
        ToAttackState();
    }

    IEnumerator DelayBetwwenShootCororutine()
    {
        yield return new WaitForSeconds(3f);
        timeBetweenShoot = 5;
    }

       /// <summary>
       /// Find a free cover then go to it 
       /// </summary>
     void TakeCover()
       {
        // Assumes covers holds at least one element and picks the first one whose hasEnemy is
        // false.
        agent.isStopped = true;
        Transform freeCover = enemyStateBehaviour.covers[0].coverTransform;
        hasDestinaion = false;
        for (int i = 0; i < enemyStateBehaviour.covers.Length; i++)
        {
            if (!enemyStateBehaviour.covers[i].hasEnemy)
            {
                freeCover = enemyStateBehaviour.covers[i].coverTransform;
                hasDestinaion = true;


                break;
            }
        }
        // The agent stays stopped, so the transform is turned and moved directly toward the cover
        // at 3 units per second until the trigger contact claims it.
        if (hasDestinaion)
        {
            agent.isStopped = true;
            var localVec = (freeCover.position - agent.transform.position);
            Quaternion targetRot = Quaternion.LookRotation(localVec.normalized);
            agent.transform.rotation = Quaternion.Slerp(agent.transform.rotation, targetRot, Time.deltaTime*15);
            agent.transform.position = Vector3.MoveTowards(agent.transform.position, freeCover.position, Time.deltaTime*3);
            
        }
        else
        {
            // With every cover claimed, the enemy attacks instead.
            ToAttackState();
        }
       }
   
}
