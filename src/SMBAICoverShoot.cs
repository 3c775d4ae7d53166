using UnityEngine;

/// <summary>
/// Animator state behaviour that turns the enemy to face the player on entering the state and eases
/// back toward its starting rotation on exit.
/// </summary>
public class SMBAICoverShoot : StateMachineBehaviour
{

    private EnemyStateBehaviour enemyStateBehaviour;
    private Vector3 initialEularAngles;
    private Transform playerTransform;
    public bool canRotateTowardPlayer = false;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
    {
        // When rotation is off, enemyStateBehaviour stays unset, so OnStateExit returns early as
        // well.
        if (!canRotateTowardPlayer)
            return;

        enemyStateBehaviour = animator.GetComponent<EnemyStateBehaviour>();
        initialEularAngles = enemyStateBehaviour.transform.eulerAngles;
        playerTransform = enemyStateBehaviour.player;
        Vector3 direction = playerTransform.position - enemyStateBehaviour.transform.position;
        direction.Normalize();
        Quaternion targetRotation = Quaternion.LookRotation(direction);
        // This runs once on entry, so the enemy is turned all the way toward the player.
        enemyStateBehaviour.transform.rotation = targetRotation;
        // Keeps only the yaw change; the starting pitch and roll are restored so the enemy turns
        // without tilting.
        enemyStateBehaviour.transform.rotation = Quaternion.Euler(new Vector3(initialEularAngles.x,enemyStateBehaviour.transform.eulerAngles.y,initialEularAngles.z));
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) {
        if (enemyStateBehaviour == null)
            return;
        // A single Slerp step on exit, not a full return to the starting rotation.
        enemyStateBehaviour.transform.rotation = Quaternion.Slerp(enemyStateBehaviour.transform.rotation, Quaternion.Euler(initialEularAngles), Time.deltaTime * 15f);
    }
}
