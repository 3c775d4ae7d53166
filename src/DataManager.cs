/*
 * Stores player progress and settings as JSON in one text file under persistentDataPath.
 * DataManager is a scene-persistent singleton. Awake builds the file path, then CreateSave writes
 * the inspector's playerData only if no file exists yet. After that, Load reads a fresh object
 * from disk on each call, and Save overwrites the whole file with whatever object it is given.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;


[System.Serializable]
public class PlayerData
{
    [HideInInspector]
    public int totalCoins;

    [Header("Player Values")]
    public int goldenCoins;
    public int silverCoins;
    public float totalEnergy;
    public int totalGrandes; 
    [Header("Setting Values")]
    public SettingScript settingValues = new SettingScript();
}

[System.Serializable]

public class SettingScript
{
    public bool isMusicSoundOn;
    public bool iseffectSoundOn;

    /// <summary>
    /// A new save starts with music and effects both switched on.
    /// </summary>
    public SettingScript()
    {
        isMusicSoundOn = true;
        iseffectSoundOn = true;
    }
}

[System.Serializable]
public class Inventory
{
    public string inventoryName;

    public List<InventoryItem> inventoryItem = new List<InventoryItem>();
}

[System.Serializable]
public class Upgrades
{
    public string upgradeName;
    public float currentValue;
    public float upgradeValue;
    public int currentUpgradeCount;
    public int maxUpgrades;
}

public class DataManager : MonoBehaviour
{
    private static DataManager instance;
    public static DataManager Instance
    {
        get { return instance; }
        set { instance = value; }
    }
    public PlayerData playerData;
    string path;
    PlayerData data;
    private void Awake()
    {
        // The file is named after the application identifier plus ".txt", inside the platform's
        // persistent data folder.
        path = Application.persistentDataPath + "/" + Application.identifier + ".txt";

        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }

       // This also runs on a duplicate that is about to be destroyed. By then the file usually
       // exists, so it returns without writing.
       CreateSave();
    }
    public void CreateSave( )
    {
        if (File.Exists(path))
        {
            return;
        }
        File.WriteAllText(path, JsonUtility.ToJson(playerData));
        Debug.Log("File created");
    }
   public void Save(PlayerData data)
    {
        File.WriteAllText(path, JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Each call builds a new PlayerData from the file, so older copies held elsewhere don't see
    /// later saves. Returns null when no file exists.
    /// </summary>
    public PlayerData Load()
    {
        if (File.Exists(path))
        {
            data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));
            return data;
        }
        else
        {
            Debug.Log("No file is Saved");
            return null;
        }
    }
}
