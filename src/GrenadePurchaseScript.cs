/*
 * Shows the grenade count from the shared MainMenuScript.data. A purchase adds one grenade and 300
 * silver coins, saves, and raises ShowCurrency so the menu labels reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrenadePurchaseScript : MonoBehaviour
{

    public Text grenadeCounterText;
    private PlayerData data;
    
    private void Awake()
    {
        // Expects MainMenuScript.data to be loaded already.
        data = MainMenuScript.data;
        grenadeCounterText.text = data.totalGrandes.ToString();
    }

    public void PurchaseGrenades()
    {
        data.totalGrandes++;
        data.silverCoins += 300;
        DataManager.Instance.Save(data);
        grenadeCounterText.text = data.totalGrandes.ToString();
        EventManager.TriggerEvent("ShowCurrency"); 
    }
}
