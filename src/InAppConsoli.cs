/*
 * Turns a purchase-success callback into in-game rewards, choosing the reward only from the SKU
 * string. Each known SKU sets PlayerPrefs flags, calls into IAPMainMenu to apply the unlock,
 * upgrade or coins, hides ads through ConsoliAds for the ad-removal SKUs, and fires the
 * "InappStatus" event for the non-coin rewards. The component exposes itself through a static
 * Instance, so the caller of onSuccess depends on Awake having run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// The constructor keeps nothing from its argument, so the attribute only marks a method.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}

public class InAppConsoli : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until some InAppConsoli has awoken, and the last one to
    /// awake replaces any earlier one.
    /// </summary>
    public static InAppConsoli Instance;
    public Action<int> InAppFired;
    private static Dictionary<string, int> ve;


    void Awake()
    {

        Instance = this;
    }

    /// <summary>
    /// Only sku is read; prod_name and amount have no effect on the reward. A null or unknown SKU
    /// reaches the default branch and grants nothing.
    /// </summary>
    public void onSuccess(string prod_name,string sku,float amount)
    {
        Debug.Log("On Success Call");
        if (sku != null)
        {
            Debug.Log(sku + "???????????????????????");

        }

        // The test SKU is ignored outside debug builds; in a debug build it grants the same
        // rewards as the full-game unlock.
        if (sku == "android.test.purchased" && !Debug.isDebugBuild)
        {
            return;
        }

        switch(sku)
        {
            // The RemoveAds flag is set and saved so the ad state persists, while the two
            // ConsoliAds calls hide the ads already showing.
            case "com.polygon.removeads":
                Debug.Log("******Removing Ads********");
                PlayerPrefs.SetInt("RemoveAds", 1);
                ConsoliAds.Instance.hideAllAds();
                ConsoliAds.Instance.HideBanner();
                PlayerPrefs.Save();
                EventManager.TriggerEvent("InappStatus");
                break;

            // No PlayerPrefs.Save follows here, so the flag reaches disk only when Unity next
            // saves preferences, such as on a normal quit.
            case "com.polygon.unlockallguns":
                PlayerPrefs.SetInt("UnlockAllGuns", 1);
                IAPMainMenu.instance.UnlockAllGuns();
                EventManager.TriggerEvent("InappStatus");
                break;


            case "com.polygon.unlockLevels":
                PlayerPrefs.SetInt("UnlockAllLevels", 1);
                IAPMainMenu.instance.UnlockAllLevels();
                EventManager.TriggerEvent("InappStatus");
                break;


            // Grants everything: both the RemoveAds and UnlockAll flags are set, then saved, after
            // UnlockEveryThing runs.
            case "com.polygon.unlockallgame":
            case "android.test.purchased":
                IAPMainMenu.instance.UnlockEveryThing();
                Debug.Log("******Removing Ads********");
                PlayerPrefs.SetInt("RemoveAds", 1);
                ConsoliAds.Instance.hideAllAds();
                ConsoliAds.Instance.HideBanner();
                PlayerPrefs.SetInt("UnlockAll", 1);
                PlayerPrefs.Save();
                EventManager.TriggerEvent("InappStatus");
                break;

            // Each gun SKU number n maps to key GunUpgrded(n-1) and weapon index n-1; for example
            // upgradefullgun3 gives GunUpgrded2 and FullyUpgradeAnyWeapon(2).
            case "com.polygon.upgradefullgun1":
                PlayerPrefs.SetInt("GunUpgrded0", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(0);
                EventManager.TriggerEvent("InappStatus");
                break;


            case "com.polygon.upgradefullgun2":
                PlayerPrefs.SetInt("GunUpgrded1", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(1);
                EventManager.TriggerEvent("InappStatus");
                break;
            case "com.polygon.upgradefullgun3":
                PlayerPrefs.SetInt("GunUpgrded2", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(2);
                EventManager.TriggerEvent("InappStatus");
                break;
            case "com.polygon.upgradefullgun4":
                PlayerPrefs.SetInt("GunUpgrded3", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(3);
                EventManager.TriggerEvent("InappStatus");
                break;
            case "com.polygon.upgradefullgun5":
                PlayerPrefs.SetInt("GunUpgrded4", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(4);
                EventManager.TriggerEvent("InappStatus");
                break;
            case "com.polygon.upgradefullgun6":
                PlayerPrefs.SetInt("GunUpgrded5", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(5);
                EventManager.TriggerEvent("InappStatus");
                break;
            case "com.polygon.upgradefullgun7":
                PlayerPrefs.SetInt("GunUpgrded6", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(6);
                EventManager.TriggerEvent("InappStatus");
                break;
            case "com.polygon.upgradefullgun8":
                PlayerPrefs.SetInt("GunUpgrded7", 1);
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(7);
                EventManager.TriggerEvent("InappStatus");
                break;
            // In this case the event fires before FullyUpgradeAnyWeapon(8), so listeners run
            // before the upgrade is applied.
            case "com.polygon.upgradefullgun9":
                PlayerPrefs.SetInt("GunUpgrded8", 1);
                EventManager.TriggerEvent("InappStatus");
                IAPMainMenu.instance.FullyUpgradeAnyWeapon(8);
                break;

            // Coin packs set no flag and fire no event; each adds 1000, 5000 or 10000 coins, and
            // any persistence of the total is left to AddGoldCoins or AddSilverCoins.
            case "com.polygon.goldcoins1":
                IAPMainMenu.instance.AddGoldCoins(1000);
                break;
            case "com.polygon.goldcoins2":
                IAPMainMenu.instance.AddGoldCoins(5000);
                break;
            case "com.polygon.goldcoins3":
                IAPMainMenu.instance.AddGoldCoins(10000);
                break;
            case "com.polygon.silvercoins1":
                IAPMainMenu.instance.AddSilverCoins(1000);
                break;
            case "com.polygon.silvercoins2":
                IAPMainMenu.instance.AddSilverCoins(5000);
                break;
            case "com.polygon.silvercoins3":
                IAPMainMenu.instance.AddSilverCoins(10000);
                break;

            default:
                break;
        }
     
    }
   
  
}
