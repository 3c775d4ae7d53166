// Plain stand-in for the FPS arms asset's ArmControllerScript: keeps the ammo and shooting settings
// the game reads and writes; it fires nothing by itself.
using System;
using UnityEngine;

public class ArmControllerScript : MonoBehaviour
{
    [Serializable]
    public class shootSettings
    {
        public bool useShotgunSpread;
        public bool automaticFire;
        public bool minigun;
        public float fireRate;
        public int ammo;
        public int bulletDamage;
    }

    [Serializable]
    public class prefabs
    {
        public Transform casingPrefab;
    }

    public int currentAmmo;
    public shootSettings ShootSettings = new shootSettings();
    public prefabs Prefabs = new prefabs();
}
