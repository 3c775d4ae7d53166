/*
 * Holds one level's layout and tuning, which HeistManager reads, and shows the safe view when the
 * OpenSafe event fires. The listener is registered only while the object is enabled. Each call
 * shows the safe camera and dialog, then turns the camera off after four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class LevelManager : MonoBehaviour
{
   public  Transform playerInitPoint;
    public Transform[] enemiesInitPoint;

    public Transform[] enemiesInitPointsFromTop;

    public Transform[] civilianSpawnPoints;


    public Transform[] buildingEmployeeSpawnPoints;


    public Transform[] hostageRunPathWayPoints;

    public Transform[] randomPositionforRunAwayHostages;


    /// <summary>
    /// Defend countdown in seconds; HeistManager decrements it on the level instance each tick.
    /// </summary>
    public float levelTime;

    public float goToVanTimer;

    /// <summary>
    /// Time left at which HeistManager starts extra spawns from the top points.
    /// </summary>
    public float swatTeamTime;

    public int maxEnemiesCount;

    public string currentLevelString;

    public GameObject lootSafe;

    public GameObject loot;

    public GameObject drill;

    public bool isVanTimer;

    public Transform levelEndPoint;

    public GameObject safeCamera;


    public AISettigs levelAISettingForAssaultRiflle;
    public AISettigs levelAISettingsForGun;

    [System.Serializable]
    public class AISettigs
    {
       public float fireRate;
        public int clipSize;
        public float health;
        public float damagePerHit;
    }


    /// <summary>
    /// Built once in Awake, so OnEnable and OnDisable pass the same delegate to EventManager.
    /// </summary>
    public UnityAction openSafeListener;
    private void Awake()
    {
        openSafeListener = new UnityAction(OpenSafe);
    }
    private void OnEnable()
    {
        EventManager.StartListening("OpenSafe", openSafeListener);
    }
    private void OnDisable()
    {
        EventManager.StopListening("OpenSafe", openSafeListener);
    }


    void OpenSafe()
    {
        safeCamera.SetActive(true);
        GameManager.instance.safeOpenDialog.SetActive(true);
        StartCoroutine(DisableCamera());
    }

    IEnumerator DisableCamera()
    {
        yield return new WaitForSeconds(4f);
        safeCamera.SetActive(false);
    }
}
