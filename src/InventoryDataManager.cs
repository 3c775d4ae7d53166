using UnityEngine;
using System.Collections.Generic;

public class InventoryDataManager : MonoBehaviour
{
    // Create a Singleton instance of this class
    private static InventoryDataManager instance;

    public List<Inventory> inventory = new List<Inventory>();

    // Create a Singleton instance of this class

    public static InventoryDataManager Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    void Awake()
    {
        if (Instance == null)
        {
            // Only the first instance lives on across scene loads.
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {

            // This removes only the component; the duplicate's GameObject stays in the scene.
            Destroy(this);
        }

    }
}
