/*
 * Builds and refreshes the boost rows for a single weapon. LoadWeaponBoosts fetches that weapon's
 * boosts and creates one BoostUIManager row per boost under boostsPanel, in array order.
 * UpdateBoostView fetches the array again and pushes each boost into the rows that already exist.
 */
using UnityEngine;

namespace LorneVex
{
    /// <summary>
    /// an <boosts view manager> that is responsible to populate boosts views in main menu panel
    /// </summary>
    [DevClassHeader("Boosts View Manager", true, "icon_v2", false, "")]
    public class BoostViewManager : DevMonoBehaviour
    {
        public GameObject boostsPanel;

        public GameObject weaponsBoostViewItem;

        private Boost[] boostsArray;

        #region Populate Boost View Method
        private void PopulateBoostView(Boost consumableBoost)
        {
            GameObject obj = Instantiate(weaponsBoostViewItem);

            obj.transform.SetParent(boostsPanel.transform);

            obj.transform.ResetLocalScaleAndPosition();

            BoostUIManager boostUIMgr = obj.GetComponent<BoostUIManager>();

            boostUIMgr.LoadBoostAttibutes(consumableBoost);
        }
        #endregion Populate Boost View Method

        #region Update Boosts View Method
        public void LoadWeaponBoosts(int weaponID)
        {
            boostsArray = WeaponsInventoryManager.instance.GetBoostsArray(weaponID);

            foreach (Boost boost in boostsArray)
            {
                // One row per array entry, so an empty array leaves the panel empty.
                PopulateBoostView(boost);
            }
        }

        public void UpdateBoostView(int weaponID)
        {
            boostsArray = WeaponsInventoryManager.instance.GetBoostsArray(weaponID);

            // Pairs child i of this transform with boostsArray[i], so the rows must be direct
            // children here, in array order, and there must be no more children than boosts; that
            // requires boostsPanel to be this object's transform.
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.GetComponent<BoostUIManager>().LoadBoostAttibutes(boostsArray[i]);
            }
        }
        #endregion Update Boosts View Method
    }
}
