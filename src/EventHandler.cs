using System;

/// <summary>
/// Global event registry. Every field is static and outlives scenes, so a listener must be removed
/// when its owner is destroyed or it stays referenced and keeps being called.
/// </summary>
public class EventHandler
{

    // Use this for storing global events within game

    /// <summary>
    /// Game Events
    /// </summary>
    // Event to trigger at play of game
    public static EventListener OnStart = new EventListener ();
    // Event to trigget at player death on game
    public static EventListener<int> OnDeath = new EventListener<int>();

    /// <summary>
    /// Achievement Events
    /// </summary>
    ///
    public static EventListener OnGamePaused = new EventListener();
    /// <summary>
    /// Sent by NPCHealthHandler with the finishing weapon, just before OnEnemyDead.
    /// </summary>
    public static EventListener<LorneVex.eWeaponTypes> OnWeaponKill = new EventListener<LorneVex.eWeaponTypes>();// eWeaponTypes
    public static EventListener OnGameResume = new EventListener();
    /// <summary>
    /// Sent once per NPC death, with no data attached.
    /// </summary>
    public static EventListener OnEnemyDead = new EventListener();
    public static EventListener OnLevelComplete = new EventListener();
    public static EventListener OnLevelFail = new EventListener();

    /// <summary>
    /// Shooter Events
    /// </summary>
    ///
    //Events of player
    public static EventListener OnPlayerSpawn = new EventListener();
    public static EventListener<UnityEngine.GameObject> OnPlayerTransform = new EventListener<UnityEngine.GameObject>();
    public static EventListener<UnityEngine.Camera> OnCameraChange = new EventListener<UnityEngine.Camera>();

    public static EventListener<int> OnWeaponBuild = new EventListener<int>();

    public static EventListener OnPartsPerchased = new EventListener();

    public static EventListener<int> OnBoostPurchased = new EventListener<int>();

    public static EventListener OnCurrencyUpdate = new EventListener();
}
