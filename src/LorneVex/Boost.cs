/*
 * Serializable data records for boosts: name, unique ID, target weapon ID, effect value, inventory
 * limits, base and current price with an upgrade factor, and a chance of occurring. BoostUI pairs
 * a boost ID with the sprite that shows it. Neither class has behaviour; both are edited in the
 * inspector.
 */
using UnityEngine;

namespace LorneVex
{
    [System.Serializable]
    public class Boost
    {
        public string boostName;

        [Tooltip("Assign Unique ID's to each Boost")]
        public int ID;

        public string boostDiscription;

        [Tooltip("Boost Weapon ID")]
        public int weaponID;

        [Tooltip("Boost Value to Increase")]
        public float boostValue;

        [Tooltip("Max Quantity Available in Inventory")]
        public int maxQuantity;

        [Tooltip("Current Quantity in Inventory")]
        public int availableQuantity;

        [Tooltip("Boost Price")]
        public int boostBasePrice;

        [Tooltip("Boost Price Upgrade Factor")]
        public float boostUpgradeFactor;

        [Tooltip("Boost Current Price")]
        public int boostCurrentPrice;

        /// <summary>
        /// The Range attribute keeps the inspector slider between 0 and 1, but code can still
        /// assign any double.
        /// </summary>
        [Tooltip("Probability of occurance")]
        [Range (0.0f, 1.0f)]
        public double boostProbability;
    }

    [System.Serializable]
    public class BoostUI
    {
        [Tooltip("Assign Boost ID")]
        public int ID;

        [Tooltip("Assign Boost Image")]
        public Sprite boostImage;
    }
}
