/*
 * On Awake, fills the store's salvage view with two weapon-parts items (passed 1 and 2) and one
 * boost item. Each is instantiated from its prefab, parented under storeSalvageView and has its
 * local transform reset.
 */
using UnityEngine;

namespace LorneVex{
	[DevClassHeader("Store Manager")]
	public class StoreManager : DevMonoBehaviour{
		public GameObject storeSalvageView;
		public GameObject weaponsPartsItem;
		public GameObject boostItem;

		private void Awake(){
			// The call order sets the sibling order under the view: parts 1, then parts 2, then
			// the boost.
			SetWeaponPartItemInSalvage01 ();
			SetWeaponPartItemInSalvage02 ();
			SetBoostItemInSalvage ();
		}

		private void SetWeaponPartItemInSalvage01(){
			GameObject weaponPartItem01 = Instantiate (weaponsPartsItem);
			// SetParent without a worldPositionStays argument keeps the world position. The next
			// call resets the local scale and position afterwards.
			weaponPartItem01.transform.SetParent (storeSalvageView.transform);
			weaponPartItem01.transform.ResetLocalScaleAndPosition ();
            weaponPartItem01.GetComponent<WeaponsPartsUIManager>().LoadWeaponAttibutes(1);
        }

		private void SetWeaponPartItemInSalvage02(){
			GameObject weaponPartItem02 = Instantiate (weaponsPartsItem);
			weaponPartItem02.transform.SetParent (storeSalvageView.transform);
			weaponPartItem02.transform.ResetLocalScaleAndPosition ();
            weaponPartItem02.GetComponent<WeaponsPartsUIManager>().LoadWeaponAttibutes(2);
        }

		private void SetBoostItemInSalvage(){
			GameObject boostPartItem = Instantiate (boostItem);
			boostPartItem.transform.SetParent (storeSalvageView.transform);
			boostPartItem.transform.ResetLocalScaleAndPosition ();
            boostPartItem.GetComponent<BoostItemUIManager>().LoadWeaponAttibutes();
        }
	}
}
