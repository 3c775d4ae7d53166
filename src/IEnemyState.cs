using UnityEngine;

/// <summary>
/// One state of an enemy's state machine. EnemyStateBehaviour calls UpdateState each frame and
/// forwards its trigger messages; the To...State methods switch its currentState.
/// </summary>
public interface IEnemyState
{
    void UpdateState();

    void OnTriggerEnter(Collider other);

    void OnTriggerExit(Collider other);

    void OnTriggerStay(Collider other);

    void ToRunningState();

    void ToLookState();

    void ToAttackState();

    void ToCoverState();

    void ToDeathState();
}
