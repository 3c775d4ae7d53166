/*
 * Editor-created weapon asset holding unlock state, per-level stat and price arrays, upgrade
 * progress, and the in-app key read by the menu scripts.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName="Weapon Name", menuName="Create Weapon Asset", order=5)]
public class WeaponScriptable : ScriptableObject{

	public bool isWeaponUnlocked;

	public string weaponName;

	/// <summary>
	/// Only weaponIndex defaults to 1; weaponLevel starts at 0.
	/// </summary>
	public int weaponLevel,weaponIndex = 1;

	public float unlockPrice, baseUpgradePrice = 50, currentUpgradePrice;

	public float clipSize, maxClipSize;

	public float gunKillCount;

	public float baseFireRate = 0.4f,fireRate=0.4f, maxDamage, currentDamage, weaponKills;

	public float currentUpgrades;

	public float totalUpgrades = 10;
	
	public string fullUpgradeInappKey;

	public float[] fireRates,clipsizes,upgradePrices,damageValues;
	
	public Sprite weaponSprite;


    
}
