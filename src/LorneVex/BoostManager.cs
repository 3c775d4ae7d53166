/*
 * On Awake, walks every weapon in WeaponsInventoryManager.weaponsArray and, for each weapon that
 * has at least one boost, adds a heading labelled with the weapon name to boostsPanel, followed by
 * a row that BoostViewManager fills with that weapon's boosts. Because each heading is created
 * just before its row, every weapon's heading sits directly above its boosts in sibling order. The
 * list is built once per Awake, and OnEnable only resets the heading text.
 */
using TMPro;
using UnityEngine;

namespace LorneVex
{
    /// <summary>
    /// an <Boosts Manager> that is responsible populating the boosts view items
    /// </summary>
    [DevClassHeader("Boost Manager", true, "icon_v2", false, "")]
    public class BoostManager : DevMonoBehaviour
    {
        public GameObject boostsPanel;

        public GameObject boostHeadingView;

        public GameObject weaponsBoostViewItem;

        public TextMeshProUGUI headingText;

        void Awake()
        {
            LoadAllWeaponsBoostView();
        }
        #region Populate Boost View
        private void OnEnable()
        {
            headingText.text = "Boosts";
        }

        public void PopulateBoostView(Weapon consumableWeapon)
        {
            GameObject obj = Instantiate(weaponsBoostViewItem);

            // SetParent with one argument keeps the world position, so the reset that follows is
            // needed to line the item up inside the panel.
            obj.transform.SetParent(boostsPanel.transform);

            obj.transform.ResetLocalScaleAndPosition();

            BoostViewManager boostViewMgr = obj.GetComponent<BoostViewManager>();

            boostViewMgr.LoadWeaponBoosts(consumableWeapon.ID);
        }

        public void PopulateBoostHeading(Weapon consumableWeapon)
        {
            GameObject obj = Instantiate(boostHeadingView);

            obj.transform.SetParent(boostsPanel.transform);

            obj.transform.ResetLocalScaleAndPosition();

            obj.GetComponentInChildren<TextMeshProUGUI>().text = consumableWeapon.weaponName;

            // Called after the heading is parented, so the boost row lands right below it.
            PopulateBoostView(consumableWeapon);
        }

        private void LoadAllWeaponsBoostView()
        {
            foreach (Weapon consumableWeapon in WeaponsInventoryManager.instance.weaponsArray)
            {
                // Weapons with no boosts get neither a heading nor a row.
                if (WeaponsInventoryManager.instance.GetBoostsCount(consumableWeapon.ID) > 0)
                {
                    PopulateBoostHeading(consumableWeapon);
                }
            }
        }
        #endregion Populate Boost View
    }
}
