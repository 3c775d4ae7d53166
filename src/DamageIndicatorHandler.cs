using UnityEngine;

/// <summary>
/// Sits on a hit marker and turns it toward the hit: the marker rotates about Z by the angle between
/// the player's forward and the direction to the hit, seen from above. Straight ahead points up,
/// a hit from the right turns it clockwise.
/// </summary>
public class DamageIndicatorHandler : MonoBehaviour
{
    [Tooltip("The marker to rotate; this object's transform when left empty.")]
    public RectTransform indicator;

    /// <summary>
    /// hitDirection runs from the attacker to the player, so the hit lies against it.
    /// </summary>
    public void OnSuccessfulHit(Vector3 hitPoint, Vector3 hitDirection)
    {
        Transform marker = indicator != null ? indicator : transform;

        Vector3 playerForward = Vector3.forward;
        if (DamageIndicator.instance != null && DamageIndicator.instance.playerCamera != null)
        {
            playerForward = DamageIndicator.instance.playerCamera.transform.forward;
        }
        else if (Camera.main != null)
        {
            playerForward = Camera.main.transform.forward;
        }

        Vector3 toHit = -hitDirection;
        float forwardAngle = Mathf.Atan2(playerForward.x, playerForward.z) * Mathf.Rad2Deg;
        float hitAngle = Mathf.Atan2(toHit.x, toHit.z) * Mathf.Rad2Deg;

        marker.localRotation = Quaternion.Euler(0f, 0f, forwardAngle - hitAngle);
    }
}
