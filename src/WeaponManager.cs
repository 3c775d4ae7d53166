/*
 * Builds the player's weapons as children of the main camera and switches which one is visible.
 * Awake takes the primary and secondary indexes from the FTUE defaults or the loadout, and reads
 * HeistManager.instance, so that must already be set. Start then instantiates the primary,
 * secondary and grenade in that order, with only the primary shown. Switching is driven by the
 * scroll and throw buttons and by the SwitchGun event.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.Events;
using System.Collections.Generic;

public class WeaponManager : MonoBehaviour
{
    public GameObject[] weaponPrefabs;

    public bool ftue;


    public int primaryWeaponIndex;
    public int secondaryWeaponIndex;

    private int currentWeaponIndex;

    public int gernadeCount = 3;

    private Transform cameraTransform;


    List<GameObject> weaponList = new List<GameObject>();

    UnityAction switchGunEventListener;

    /// <summary>
    /// The FTUE fixes the loadout to prefabs 4 and 8.
    /// </summary>
    void Awake()
    {
        ftue = HeistManager.instance.isFtue;
        if (ftue)
        {
            primaryWeaponIndex = 4;
            secondaryWeaponIndex = 8;
        }
        else
        {

            primaryWeaponIndex = WeaponLoadOutManager.primaryWeaponIndex;
            secondaryWeaponIndex = WeaponLoadOutManager.secondaryWeaponIndex;
        }
        switchGunEventListener = new UnityAction(SwitchWeapon);
        cameraTransform = Camera.main.transform;
    }
    private void OnEnable()
    {
        EventManager.StartListening("SwitchGun", switchGunEventListener);
    }

    private void OnDisable()
    {
        EventManager.StopListening("SwitchGun", switchGunEventListener);
    }
    void Start()
    {
        InitWeapons();


    }


    /// <summary>
    /// The 1.5-second duration is written into the component's own properties, so later shakes that
    /// reuse them also get it.
    /// </summary>
    public void ApplyCameraShake()
    {
        CameraShake cameraShake = cameraTransform.GetComponent<CameraShake>();
        cameraShake.shakeProperties.duration = 1.5f;
        cameraShake.StartShake(cameraShake.shakeProperties);
    }

    private void Update()
    {

        if (CF2Input.GetButtonDown("Mouse Scroll Wheel"))
        {
            SwitchWeapon();
        }
        if (CF2Input.GetButtonDown("Throw Object"))
        {
            SwitchToGrenade();
        }

    }

    void ThrowGrenade()
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].gameObject.SetActive(false);
        }
        weaponList[weaponList.Count - 1].SetActive(true);
    }

    void InitWeapons()
    {
        GameObject primaryGun = Instantiate(weaponPrefabs[primaryWeaponIndex], cameraTransform);
        GameObject secondaryGun = Instantiate(weaponPrefabs[secondaryWeaponIndex], cameraTransform);
        // Prefab 9 is always the grenade, and it goes last in weaponList, which SwitchToGrenade
        // relies on.
        GameObject grenade = Instantiate(weaponPrefabs[9], cameraTransform);

        weaponList.Add(primaryGun);
        weaponList.Add(secondaryGun);
        weaponList.Add(grenade);
        secondaryGun.SetActive(false);
        grenade.SetActive(false);


        // Outside the FTUE, recomndedEnemyHealth is set to the recommended weapon's damage value
        // at the recommended level for the current chapter and stage.
        if (!HeistManager.instance.isFtue)
        {
            Debug.Log(weaponPrefabs[GameManager.instance.chapterData[GameManager.instance.currentChapterIndex].chapterStages[GameManager.instance.currentStageindex].recomndedWeaponIndex].name);
            HeistManager.instance.recomndedEnemyHealth = weaponPrefabs[GameManager.instance.chapterData[GameManager.instance.currentChapterIndex].chapterStages[GameManager.instance.currentStageindex].recomndedWeaponIndex].GetComponentInChildren<LorneVex.WeaponLevelLoader>().weaponData.damageValues[GameManager.instance.chapterData[GameManager.instance.currentChapterIndex].chapterStages[GameManager.instance.currentStageindex].recomdedWeaponLevel];
        }
    }

    /// <summary>
    /// Shows only the last entry, the grenade, and leaves currentWeaponIndex unchanged. So after
    /// the primary at 0 and a grenade switch, the next SwitchWeapon shows the secondary at 1.
    /// </summary>
    public void SwitchToGrenade()
    {

        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].SetActive(false);
        }
        weaponList[weaponList.Count - 1].SetActive(true);
    }

    /// <summary>
    /// Cycles through all entries, including the grenade: with three weapons, index 0 goes to 1,
    /// then 2, then back to 0.
    /// </summary>
    public void SwitchWeapon()
    {

        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].SetActive(false);
        }
        currentWeaponIndex = (currentWeaponIndex + 1) % weaponList.Count;
        weaponList[currentWeaponIndex].SetActive(true);

    }
}
