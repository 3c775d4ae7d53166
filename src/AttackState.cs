/*
 * Drives an enemy that keeps chasing the player with its NavMeshAgent and, once within stopping
 * distance, aims its shoot origin at the player and fires at intervals. EnemyStateBehaviour calls
 * UpdateState every frame while this object is its currentState. Each transition writes another
 * state object from that shared EnemyStateBehaviour into currentState. The same instance is reused
 * each time the state is entered again, so the timers below carry over between visits.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class AttackState : IEnemyState
{
    private Animator animator;
    private NavMeshAgent agent;
    private Rigidbody rb;
    private EnemyStateBehaviour enemyStateBehaviour;
    /// <summary>
    /// Time the player has spent in the line of fire since the last shot; a shot is fired once it
    /// passes gunSpecs.fireRate, and it is then reset to 0.
    /// </summary>
    private float timer;

    /// <summary>
    /// Time spent within stopping distance; each time it passes shootTimeRange it is reset and the
    /// enemy may break off to cover.
    /// </summary>
    private float timeWhileShooting=0;
    private float shootTimeRange;
   

    public AttackState(Animator animator,NavMeshAgent agent,Rigidbody rb, EnemyStateBehaviour enemyStateBehaviour)
    {
        this.animator = animator;
        this.agent = agent;
        this.rb = rb;
        this.enemyStateBehaviour = enemyStateBehaviour;
        // The integer overload of Random.Range excludes its upper bound, so this is a whole number
        // of seconds from 10 to 14, fixed for this enemy's lifetime.
        shootTimeRange = UnityEngine.Random.Range(10, 15);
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
        enemyStateBehaviour.currentState = enemyStateBehaviour.deathState;
    }

    public void ToRunningState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.runningState;
    }

    public void ToLookState()
    {
        enemyStateBehaviour.currentState = enemyStateBehaviour.lookState;
    }

    public void UpdateState()
    {
        DoRayCasting();
    }
    void DoRayCasting()
    {
      

        // StopChasing reaches EnemyStateBehaviour.StopChasingPlayer, which sets currentState to
        // runningState; the rest of this frame still runs.
        if (enemyStateBehaviour.playerHealth.isDead)
        {
            EventManager.TriggerEvent("StopChasing");
        }

        agent.SetDestination(enemyStateBehaviour.player.position);
        // Outside stopping distance, the else branch hands over to LookState.
        if (agent.remainingDistance <= agent.stoppingDistance)
        {
            timeWhileShooting += Time.deltaTime;

            // Example: with shootTimeRange 12, more than 12 s in range resets the counter and
            // gives a 10% chance of cover. Aiming and firing below still run on that frame.
            if (timeWhileShooting > shootTimeRange)
            {
                timeWhileShooting = 0;
                if (UnityEngine.Random.value < 0.1f)
                {
                    ToCoverState();
                }
            }
            RaycastHit hit;
            Vector3 playerPosition = enemyStateBehaviour.player.position;
          
            // Zeroing x and then keeping only the x Euler angle leaves the shoot origin free to
            // pitch only; the horizontal facing comes from RotateTowardsPlayer turning the body.
            playerPosition.x = 0;
            enemyStateBehaviour.gunSpecs.shootOrigin.LookAt(playerPosition);

            enemyStateBehaviour.gunSpecs.shootOrigin.localRotation = Quaternion.Euler(enemyStateBehaviour.gunSpecs.shootOrigin.eulerAngles.x, 0, 0);

            // see if there is a player in our enemy's shooting direction
            if (Physics.Raycast(enemyStateBehaviour.gunSpecs.shootOrigin.position-new Vector3(0,0,0.2f), enemyStateBehaviour.gunSpecs.shootOrigin.forward, out hit, Mathf.Infinity, LayerMask.GetMask(new string[] { "Player" })))
            {
                // The layer mask already limits hits to the Player layer; the tag check also
                // requires the Player tag, otherwise the body turns instead.
                if (hit.collider.gameObject.CompareTag("Player"))
                {
                    Debug.DrawRay(enemyStateBehaviour.gunSpecs.shootOrigin.position-new Vector3(0,0,0.2f),enemyStateBehaviour.gunSpecs.shootOrigin.forward*hit.distance,Color.red);
                    timer += Time.deltaTime;
                    // Example: with fireRate 0.5, the shot fires on the first frame that timer
                    // exceeds 0.5 s.
                    if (timer > enemyStateBehaviour.gunSpecs.fireRate)
                    {
                        // No shot while layer 0 plays Hit, layer 1 plays Reload, or health is not
                        // above zero. The timer keeps growing, so the shot fires on the first
                        // frame these clear.
                        if (!animator.GetCurrentAnimatorStateInfo(0).IsName("Hit"))
                        {
                            if (!animator.GetCurrentAnimatorStateInfo(1).IsName("Reload")&&enemyStateBehaviour.health>0)
                            {
                                enemyStateBehaviour.Shoot();
                                hit.collider.gameObject.GetComponent<PlayerHealthScript>().TakeDamage((int)enemyStateBehaviour.gunSpecs.damgePerHit);
                                DamageIndicator.instance.ShowDamageIndicator(enemyStateBehaviour.transform);
                                timer = 0f;
                                // Returning skips the line renderer update on the frame a shot is
                                // fired.
                                return;
                            }
                        }
                        
                    }
                    // The line's end point is always the full gun range along forward, not the hit
                    // point.
                    enemyStateBehaviour.gunSpecs.gunLineRenderer.SetPosition(1, enemyStateBehaviour.gunSpecs.shootOrigin.position + enemyStateBehaviour.gunSpecs.shootOrigin.forward * enemyStateBehaviour.gunSpecs.range);
                }
                else
                {
                    RotateTowardsPlayer();
                }
            }
            else
            {
                RotateTowardsPlayer();
            }
        }
        else
        {
            ToLookState();
        }
    }

    /// <summary>
    /// Only Player-tagged colliders on the Player layer within 10 units turn the body; beyond that
    /// radius the enemy keeps its facing.
    /// </summary>
    void RotateTowardsPlayer()
    {
        Collider[] playerColliders = Physics.OverlapSphere(agent.transform.position, 10f,LayerMask.GetMask(new string[] { "Player" }));
        foreach (var collider in playerColliders)
        {
            if (collider.gameObject.CompareTag("Player"))
            {
                Vector3 aimDir = (collider.transform.position-rb.transform.position).normalized;
                Quaternion targetRot = Quaternion.LookRotation(aimDir);
                rb.transform.rotation = Quaternion.Lerp(rb.transform.rotation, targetRot, 15* Time.deltaTime);
                // Strips pitch and roll after the lerp, so the body only yaws toward the player.
                rb.transform.rotation = Quaternion.Euler(0, rb.transform.eulerAngles.y, 0);
            }
        }
    }
    public void ToCoverState()
    {
        // Sets Speed to 0.5 before CoverState takes over.
        animator.SetFloat(AnimatorParameter.speed, .5f);

        enemyStateBehaviour.currentState = enemyStateBehaviour.coverState;
    }
}
