/*
 * Holds data for one cover spot: an id that defaults to 1, a transform and a hasEnemy flag.
 */
using UnityEngine;

public class CoverScript : MonoBehaviour
{
    public bool hasEnemy = false;
    public Transform coverTransform;
    public int coverId = 1;
}
