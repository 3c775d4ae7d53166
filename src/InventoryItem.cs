/*
 * Editor-created shop item asset holding name, unlock and equip flags, price, stat bar values,
 * upgrade prices and upgrade entries.
 */
using System.Collections.Generic;
using UnityEngine;



[CreateAssetMenu(fileName="Item Name", menuName="Create Item Data", order=1)]
public class InventoryItem : ScriptableObject{

	public string itemName;

	public bool isItemUnlocked;

	public bool isItemEquiped;

	public int itemPrice;

	public int[] specsBarValue;

	public List<int> UpgradePrices= new List<int>();

	public List<Upgrades> upgrades = new List<Upgrades>();

}
