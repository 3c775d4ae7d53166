/*
 * Shop list button: a click sends its index to the scene's ShopManager, and SetButtonState sets
 * the lock overlay and the item name.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonScript : MonoBehaviour

{
	
	public	 Image lockedSprite;
	
	public	 Text itemText;
	
	public	 int index;

	private	 Button btn;
	
	private	 ShopManager shop;
	
	public	 Image bgImage;

	
	

	public void Start(){
		shop = FindObjectOfType<ShopManager>();

			btn = GetComponent<Button>();
			
			btn.onClick.AddListener(SetButtonIndex);
		
		}

		void SetButtonIndex(){
		
		shop.InventoryItemButtonFun(index);	
		}




		public void SetButtonState(bool lockedState,string itemName){
	
		// The lock overlay is shown only when lockedState is false.
		lockedSprite.gameObject.SetActive(!lockedState);
	
		itemText.text=itemName;
	
	}














}
