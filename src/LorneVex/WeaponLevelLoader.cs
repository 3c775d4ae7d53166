/*
 * Sits on a weapon next to ArmControllerScript. It places the weapon at weaponPosition and, at
 * Start, copies fire rate, clip size and damage from weaponData into the shooting settings, unless
 * HeistManager reports isFtue. Every frame it mirrors the current ammo and refill count into
 * GameManager's text fields and sets the reload and aim buttons. While enabled it listens for the
 * "KillCounter" and "HeadShotCounter" events, raises the matching GameManager totals and reports a
 * kill for weaponID.
 */
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using UnityStandardAssets.Utility;

namespace LorneVex
{
    /// <summary>
    /// an <Weapon Level Loader> that is responsible to respective weapon & ammo UI and all respecting data of weapons
    /// </summary>
    public class WeaponLevelLoader : MonoBehaviour
    {
        public int weaponID;

        public GameObject[] gunAddonToEnable;

        public bool canReload;

        public bool canAim;

        public WeaponScriptable weaponData;

        public Vector3 weaponPosition;

        public WeaponLevel weaponLevel;

        private ArmControllerScript armControllerScript;

        public UnityAction killCounterListener;
        public UnityAction headShotListener;


        public Text remainBullets;

        public Text clipSize;

        private GameManager gm;

        private int killCounter;

        private void Awake()
        {
            transform.localPosition = weaponPosition;
            armControllerScript = GetComponent<ArmControllerScript>();
            // The delegates are created once in Awake, which runs before OnEnable, so
            // StartListening and StopListening receive the same instances.
            killCounterListener = new UnityAction(CheckKillCounter);
            headShotListener = new UnityAction(CheckHeadShot);
        }

        #region Initializers
        private void Start()
        {
            gm = GameManager.instance;
            // Replaces any text fields assigned in the Inspector with the ones held by
            // GameManager.
            remainBullets = gm.renaingBullets;
            clipSize = gm.totalBullets;

            if (!HeistManager.instance.isFtue)
            {
                LoadWeaponData();
            }
        }
        #endregion Initializers

        #region Count Kills and Headshots
        private void OnEnable()
        {
            EventManager.StartListening("KillCounter", killCounterListener);
            EventManager.StartListening("HeadShotCounter", headShotListener);
        }

        private void OnDisable()
        {
            EventManager.StopListening("KillCounter", killCounterListener);
            EventManager.StopListening("HeadShotCounter", headShotListener);
        }

        private void CheckKillCounter()
        {
            // A headshot raises only headShotKills, so totalKills grows only through "KillCounter"
            // events; both events report a kill for this weapon.
            gm.totalKills++;
            SetKillsForSpecficGun();
        }

        private void CheckHeadShot()
        {
            gm.headShotKills++;
            SetKillsForSpecficGun();
        }

        private void SetKillsForSpecficGun()
        {
            gm.CountSpecificWeaponKills(weaponID);
        }
        #endregion Count Kills and Headshots

        private void Update()
        {
            // gm is set in Start, which Unity runs before the first Update.
            remainBullets.text = armControllerScript.currentAmmo.ToString();
            clipSize.text = gm.totalRefills.ToString();

            // Button visibility is set again every frame from this weapon's flags, so the active
            // weapon's settings take effect.
            gm.reloadButton.gameObject.SetActive(canReload);
            gm.aimButton.gameObject.SetActive(canAim);
        }

        #region Load Weapon Data
        /// <summary>
        /// Assigning Current Fire Rate, Ammo and Bullet Damage
        /// </summary>
        private void LoadWeaponData()
        {
            if (weaponData == null)
            {
                return;
            }

            // Only automatic fire without shotgun spread or minigun takes its fire rate from
            // weaponData; every other mode keeps the fireRate already on the script.
            if (!armControllerScript.ShootSettings.useShotgunSpread && armControllerScript.ShootSettings.automaticFire && !armControllerScript.ShootSettings.minigun)
            {
                armControllerScript.ShootSettings.fireRate = weaponData.fireRate;
            }
            else if (armControllerScript.ShootSettings.useShotgunSpread && !armControllerScript.ShootSettings.automaticFire)
            {
            }

            // The clip size is cast to int, dropping any fraction, and is written as both current
            // and total ammo, so the weapon starts with a full magazine.
            armControllerScript.currentAmmo = (int)weaponData.clipSize;
            armControllerScript.ShootSettings.ammo = (int)weaponData.clipSize;
            armControllerScript.ShootSettings.bulletDamage = (int)weaponData.currentDamage;

            // Preloads one casing for each round in a magazine.
            SimplePool.Preload(armControllerScript.Prefabs.casingPrefab.gameObject, armControllerScript.ShootSettings.ammo);
        }
        #endregion Load Weapon Data
    }
}
