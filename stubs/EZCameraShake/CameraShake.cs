// Plain stand-ins for the screen-effect assets: EZ Camera Shake's CameraShaker, the CameraShake
// component and the BleedBehavior blood overlay. They keep the values they are given; nothing moves
// and nothing is drawn.
using System;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        // The last shake asked for, and how many there were.
        public float lastMagnitude, lastRoughness, lastFadeInTime, lastFadeOutTime;
        public int shakeCount;

        void Awake()
        {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            lastMagnitude = magnitude;
            lastRoughness = roughness;
            lastFadeInTime = fadeInTime;
            lastFadeOutTime = fadeOutTime;
            shakeCount++;
        }
    }
}

public class CameraShake : MonoBehaviour
{
    [Serializable]
    public class Properties
    {
        public float duration;
    }

    public Properties shakeProperties = new Properties();

    // The last shake started, and how many there were.
    public Properties lastShake;
    public int shakeCount;

    public void StartShake(Properties properties)
    {
        lastShake = properties;
        shakeCount++;
    }
}

public class BleedBehavior : MonoBehaviour
{
    public static float BloodAmount;
}
