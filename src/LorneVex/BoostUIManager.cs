/*
 * Fills one boost row from a Boost, setting its name, description, sprite from the matching
 * BoostUI, an available/max label and an animated fill bar. BoostViewManager calls
 * LoadBoostAttibutes right after creating the row, and that call also stores boostID. On later
 * enables the row fetches the boost again by that ID from WeaponsInventoryManager, so a reopened
 * row shows the current quantity.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    /// <summary>
    /// an <Boosts UI Manager> that is responsible for updating boosts UI asset
    /// </summary>
    [DevClassHeader("Boosts UI Manager", true, "icon_v2", false, "")]
    public class BoostUIManager : DevMonoBehaviour
    {
        //weapon boost data
        public Image boostImage;

        public Image boostFillImage;

        public TextMeshProUGUI boostNameText;

        public TextMeshProUGUI boostQuantityText;

        public TextMeshProUGUI boostDiscriptionText;

        private Boost consumableBoost;

        private BoostUI consumableBoostUI;

        /// <summary>
        /// Zero means no boost has been assigned yet.
        /// </summary>
        private int boostID;

        // Use this for initialization
        private void OnEnable()
        {
            UpdateBoostView();
        }

        public void LoadBoostAttibutes(Boost boost)
        {
            boostID = boost.ID;

            boostNameText.text = boost.boostName;

            consumableBoostUI = WeaponsInventoryManager.instance.GetBoostUI(boostID);

            boostImage.sprite = consumableBoostUI.boostImage;

            boostDiscriptionText.text = boost.boostDiscription;

            boostQuantityText.text = boost.availableQuantity + "/" + boost.maxQuantity;

            // Example: 2 available of 4 gives a fill of 0.5, reached over half a second.
            boostFillImage.DOFillAmount((float)Convert.ToDouble(boost.availableQuantity) / boost.maxQuantity, 0.5f);
        }

        private void UpdateBoostView()
        {
            // If the prefab is active, Instantiate runs OnEnable before LoadBoostAttibutes is
            // called, so boostID is still zero and nothing loads; the guard treats only positive
            // IDs as real boosts.
            if(boostID > 0)
            {
                consumableBoost = WeaponsInventoryManager.instance.GetBoost(boostID);

                consumableBoostUI = WeaponsInventoryManager.instance.GetBoostUI(boostID);

                LoadBoostAttibutes(consumableBoost);
            }
        }
    }
}
