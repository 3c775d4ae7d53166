/*
 * Pairs an objective type with the sprite shown for it.
 */
using UnityEngine;

[System.Serializable]
public class ObjectiveIcon
{
    public ObjectiveType objectiveType;
    public Sprite objectiveImage;
}
