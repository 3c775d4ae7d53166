/*
 * One chapter's row of weapon cards, filled by LoadWeapons from the weapons that
 * WeaponsInventoryManager lists for that chapter.
 */
using LorneVex;
using UnityEngine;

namespace LorneVex
{
    [DevClassHeader("Weapons View Manager")]
    public class WeaponsViewManager : DevMonoBehaviour
    {
        public GameObject weaponContentPanel;
        public GameObject weaponPrefab;
        private Weapon[] weaponsArray;

        void PopulateWeaponsView(Weapon consumableWeapon)
        {
            GameObject weaponView = Instantiate(weaponPrefab);
            weaponView.transform.SetParent(weaponContentPanel.transform);
            weaponView.transform.ResetLocalScaleAndPosition();

            weaponView.GetComponent<WeaponsUIManager>().LoadWeaponAttibutes(consumableWeapon.ID);
        }

        public void LoadWeapons(int chapterID)
        {
            weaponsArray = WeaponsInventoryManager.instance.GetWeapons(chapterID);
            // One WeaponsUIManager card per weapon, each loaded by ID. Existing cards are not
            // removed, so a second call adds another set.
            for (int i = 0; i < weaponsArray.Length; i++)
            {
                PopulateWeaponsView(weaponsArray[i]);
            }
        }
    }
}
