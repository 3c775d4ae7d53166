/*
 * Applies store grants directly to game data: unlock flags on weapon and chapter assets, top
 * upgrade stats on weapons, and coin balances in the shared PlayerData. Each grant ends with a
 * confirmation panel. After changing data it raises events such as "UnLockedWeapon",
 * "ShowUnlockedStages", "ShowWeaponLevel" and "ShowCurrency" so any enabled listeners refresh.
 * Coin grants are saved through DataManager at once, while unlocks and upgrades are written only
 * to the ScriptableObject assets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class IAPMainMenu : MonoBehaviour
{
    public ChaptersScriptable[] chapterData;
    public WeaponScriptable[] weaponsData;

    public GameObject silverCoinsPanel;
    public GameObject goldCoinsPanel;
    public GameObject successfullyUpdateWeapon;
    public GameObject unlockEveryThing;
    public GameObject unlockWeaponPanel;
    public GameObject unlockLevelsPanel;

    public Text goldCoinsText;
    public Text silverCoinsText;
    public Text succefullyUpdatedText;

    public static IAPMainMenu instance;

    PlayerData data;
    private void Awake()
    {
        // The last instance to wake replaces the static reference, since there is no duplicate
        // check.
        instance = this;
    }

    private void Start()
    {
        data = MainMenuScript.data;
    }

    #region Unlock All Guns

    public void UnlockAllGuns()
    {
        for (int i = 0; i < weaponsData.Length; i++)
        {
            weaponsData[i].isWeaponUnlocked = true;
        }

        EventManager.TriggerEvent("UnLockedWeapon");
        unlockWeaponPanel.SetActive(true);
    }

    #endregion
    #region Unlock All Stages

    public void UnlockAllLevels()
    {
        for (int i = 0; i < chapterData.Length; i++)
        {
            // Sets the chapter flag and every stage flag. An enabled ChaptersManager reacts to the
            // event below by revealing the newly unlocked buttons.
            chapterData[i].isChpaterUnlocked = true;
            for (int j = 0; j < chapterData[i].chapterStages.Length; j++)
            {
                chapterData[i].chapterStages[j].stageUnlocked = true;
            }
        }

        EventManager.TriggerEvent("ShowUnlockedStages");
        unlockLevelsPanel.SetActive(true);
    }
    #endregion
    #region Unlock All In One 

    public void UnlockEveryThing()
    {
        for (int i = 0; i < weaponsData.Length; i++)
        {
            weaponsData[i].isWeaponUnlocked = true;
        }

        EventManager.TriggerEvent("UnLockedWeapon");

        for (int i = 0; i < chapterData.Length; i++)
        {
            chapterData[i].isChpaterUnlocked = true;
            for (int j = 0; j < chapterData[i].chapterStages.Length; j++)
            {
                chapterData[i].chapterStages[j].stageUnlocked = true;
            }
        }

        EventManager.TriggerEvent("ShowUnlockedStages");

        // Uses a fixed range of indices 0 through 8, so weaponsData needs at least nine entries.
        // Each call re-shows the update panel, which ends up with the text for index 8.
        for (int i = 0; i < 9; i++)
        {
            FullyUpgradeAnyWeapon(i);
        }

        unlockEveryThing.SetActive(true);
    }
    #endregion
    #region Upgrae Any 1 Gun

    // We can Upgrade Weapons Though Index
    public void FullyUpgradeAnyWeapon(int index)
    {
        print("Upgrading Weapon = "+weaponsData[index].weaponName);
        // Level 9 is read from the per-level stat arrays, so fireRates, clipsizes and damageValues
        // each need at least ten entries.
        weaponsData[index].weaponLevel = 9;
        weaponsData[index].fireRate = weaponsData[index].fireRates[weaponsData[index].weaponLevel];
        weaponsData[index].clipSize = weaponsData[index].clipsizes[weaponsData[index].weaponLevel];
        weaponsData[index].currentDamage = weaponsData[index].damageValues[weaponsData[index].weaponLevel];

        //* In any case this will be our max level
        weaponsData[index].totalUpgrades = 10;
        // Setting currentUpgrades equal to totalUpgrades, which is 10, marks every upgrade as
        // bought.
        weaponsData[index].currentUpgrades = weaponsData[index].totalUpgrades;

        //* Set Level Text To
        EventManager.TriggerEvent("ShowWeaponLevel");

        //* Assign These values (direclty optional)
        WeaponLoadOutManager.instance.AssignValues(weaponsData[index], System.Array.Find(MainMenuScript.instacne.GetComponentsInChildren<WeaponScript>(true), card => card.weaponData == weaponsData[index]));
        
        successfullyUpdateWeapon.SetActive(true);
        succefullyUpdatedText.text = "Congratulation You have updated " + weaponsData[index].weaponName;
    }

    #endregion
    #region Add Coins

    public void AddGoldCoins(int coins)
    {
        // Changes the static PlayerData shared by the menu panels and saves it before raising
        // ShowCurrency. MainMenuScript.SetCurrency reads the save, so it then shows the new
        // balance.
        MainMenuScript.data.goldenCoins+=coins;
        DataManager.Instance.Save(MainMenuScript.data);
        EventManager.TriggerEvent("ShowCurrency");
        goldCoinsPanel.SetActive(true);
        goldCoinsText.text = "You have Succefully Purchased "+coins+" Gold Coins";
    }
    public void AddSilverCoins(int coins)
    {
        MainMenuScript.data.silverCoins+=coins;
        DataManager.Instance.Save(MainMenuScript.data);
        EventManager.TriggerEvent("ShowCurrency");
        silverCoinsPanel.SetActive(true);
        silverCoinsText.text = "You have Succefully Purchased "+coins+" Silver Coins";
    }
    #endregion
}
