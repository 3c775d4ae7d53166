/*
 * Preview card that WeaponsSelectionViewManager places in a primary or secondary slot. It extends
 * the selection card with the weapon's boost stock. When loaded through this type, it fills in the
 * base card and then either enables the boost button and shows the summed quantity, or, when there
 * are none, disables the button and plays its DOTween animation.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    [LorneVex.DevClassHeader("Weapons Preview Item Manager")]
    public class WeaponsPreviewItemManager : WeaponsSelectionItemManager
    {

        public TextMeshProUGUI boostCountText;
        public TextMeshProUGUI boostText;
        public Button boostButton;
        public Color fadeColor;
        private void OnEnable()
        {
            LoadWeaponChanges();
        }


        /// <summary>
        /// Left empty, so enabling a preview does not reload it the way the base card does.
        /// </summary>
        public override void LoadWeaponChanges()
        {
        }

        void LoadWeaponData()
        {

            if (WeaponsInventoryManager.instance.GetBoostsCount(weaponID) > 0)
            {
                boostButton.interactable = true;
                fadeColor.a = 255;
                boostText.color = fadeColor;
                boostCountText.text = "You Have <br>" + WeaponsInventoryManager.instance.GetBoostsCount(weaponID);
            }
            else
            {
                boostCountText.text = string.Empty;
                boostText.color = fadeColor;
                boostButton.interactable = false;
                boostButton.GetComponent<DOTweenAnimation>().DOPlay();
            }
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so the boost display only loads
        /// when called through a WeaponsPreviewItemManager reference, as the slot loaders do.
        /// </summary>
        public new void LoadWeaponAttibutes(int wID)
        {
            weaponID = wID;

            base.LoadWeaponAttibutes(wID);
            LoadWeaponData();
        }

        public int GetWeaponID() { return weaponID; }

    }
}
