/*
 * Keeps the player's weapons, weapon parts and boosts in one persistent singleton. On Awake it
 * first writes the source arrays of the weapons, boosts and weaponParts members into SaveGame
 * storage, but only on the first launch. It then loads all three arrays back from storage. UI
 * scripts reach it through the static instance for lookups by ID, chapter or name. They also call
 * its purchase and reward methods, which change entries in place, charge silver through
 * VirtualCurrencyManager for purchases, send EventHandler events and write the whole changed array
 * back with SaveGame. Reward draws pick entries by walking their cumulative probability fields.
 */
using BayatGames.SaveGamePro;
using LorneVex;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace LorneVex
{
    [DevClassHeader("Weapons Inventory Manager")]
    public class WeaponsInventoryManager : WeaponsDataHandler
    {
        /// <summary>
        /// Set during Awake. WeaponsManager and WeaponsSelectionViewManager read it in their own
        /// Awake methods, so this Awake has to have run before theirs.
        /// </summary>
        public static WeaponsInventoryManager instance;
        [DevEditorToolbar("Weapons")]public Weapon[] weaponsArray;    
        public WeaponParts[] weaponPartsArray;
        public Boost[] boostsArray;
        // One generator for every reward draw: new ones made in the same clock tick repeat a seed.
        static System.Random random = new System.Random();

        /// <summary>
        /// Storage keys. INVENTORY_ADDED is a PlayerPrefs flag, and the other three are SaveGame
        /// keys. Renaming one leaves the data saved under the old key unread.
        /// </summary>
        string INVENTORY_ADDED = "InventoryAdded";
        string WEAPONS_INVENTORY = "WeaponsInventory";
        string WEAPONS_PARTS_INVENTORY = "WeaponsPartsInventory";
        string BOOSTS_INVENTORY = "BoostsInventory";


        void Awake()
        {
            MakeSingleton();
            LoadInventory();
        }

        /// <summary>
        /// The first instance claims the static slot, and a later copy has its GameObject
        /// destroyed. The object is unparented first because DontDestroyOnLoad only keeps root
        /// objects across scene loads.
        /// </summary>
        void MakeSingleton()
        {
            if(instance == null)
            {
                instance = this;
            }else if (instance != this)
            {
                Destroy(this.gameObject);
            }
            this.transform.parent = null;
            DontDestroyOnLoad(this.gameObject);

            this.name = "[MANAGER]- WEAPONS_INVENTORY_MANAGER";

        }
        
        // Start is called before the first frame update
        void Start()
        {
            
        }


        void LoadInventory()
        {
            // The flag is 0 only until the seeding below has run once, so later launches go
            // straight to loading and keep saved progress instead of the source arrays.
            if (PlayerPrefs.GetInt(INVENTORY_ADDED, 0) == 0)
            {
                SaveInitialWeaponsData();
                SaveInitialBoostsData();
                SaveInitialWeaponPartsData();

                PlayerPrefs.SetInt(INVENTORY_ADDED, 1);
            }
            
                             
            // Runs on every launch, after the seeding on the first one, so the public arrays hold
            // what storage has rather than inspector values.
            LoadWeaponsFromInventory();
            LoadBoostsFromInventory();
            LoadWeaponPartsFromInventory();
        }

        #region ConsumableWeaponsInventory

        


        void SaveInitialBoostsData()
        {
            SaveGame.Save(BOOSTS_INVENTORY, boosts.boostsArray);
        }

        void SaveBoostsToDatabase()
        {
            // The whole boostsArray is written after any change to a single entry; nothing is
            // saved per entry.
            SaveGame.Save(BOOSTS_INVENTORY, boostsArray);
        }

        void LoadBoostsFromInventory()
        {
            boostsArray = SaveGame.Load<Boost[]>(BOOSTS_INVENTORY);
        }

        #endregion

        #region NonConsumableWeaponsInventory
        void SaveInitialWeaponsData()
        {
           SaveGame.Save(WEAPONS_INVENTORY, weapons.weaponsArray);
        }


        void SaveWeaponsToDatabase()
        {
            SaveGame.Save(WEAPONS_INVENTORY, weaponsArray);
        }

        void LoadWeaponsFromInventory()
        {
            weaponsArray = SaveGame.Load<Weapon[]>(WEAPONS_INVENTORY);
        }
        #endregion


        #region WeaponParts

        void SaveInitialWeaponPartsData()
        {
            SaveGame.Save(WEAPONS_PARTS_INVENTORY, weaponParts.weaponPartsArray);
        }


        void SaveWeponPartsToDatabase()
        {
            SaveGame.Save(WEAPONS_PARTS_INVENTORY, weaponPartsArray);
        }

        void LoadWeaponPartsFromInventory()
        {
            weaponPartsArray = SaveGame.Load<WeaponParts[]>(WEAPONS_PARTS_INVENTORY);
        }


        #endregion


        #region Getter_Methods

        public Weapon GetNonConsumableWeaponByName(string weaponName)
        {
            // The match is exact and case-sensitive. FirstOrDefault gives the default value when
            // no name matches.
            return weaponsArray.Where(weapon => weapon.weaponName.Equals(weaponName)).FirstOrDefault();
        }

        public Weapon GetNonConsumableWeaponByID(int weaponID)    {

            return weaponsArray.Where(weapon => weapon.ID == weaponID).FirstOrDefault();

        }

        public WeaponParts GetNonConsumableWeaponPartsByID(int weaponID)
        {
            // Parts entries are looked up by the weapon's ID, so each WeaponParts.ID is the ID of
            // the weapon it belongs to.
            return weaponPartsArray.Where(weapon => weapon.ID == weaponID).FirstOrDefault();
        }


        public Boost GetBoost(int boostID)
        {
            return boostsArray.Where(boost => boost.ID == boostID).FirstOrDefault();
        }

        public int GetWeaponsCount(int chapterID)
        {
            // Counts the weapons whose chapterNo equals chapterID. WeaponsManager uses a zero
            // count to skip that chapter's heading.
            return weaponsArray.Where(weapon => weapon.chapterNo == chapterID).ToArray().Length;
        }

        public Weapon[] GetWeapons(int chapterID)
        {
            return weaponsArray.Where(weapon => weapon.chapterNo == chapterID).ToArray();
        }


        public Boost[] GetBoostsArray(int weaponID)
        {
            return boostsArray.Where(boost => boost.weaponID == weaponID).ToArray();
        }

        public int GetBoostsCount(int weaponID)
        {
            // Sums availableQuantity instead of counting entries. Boosts for the weapon holding 2
            // and 3 give 5, and a weapon whose boosts are all empty gives 0.
            return boostsArray.Where(boost => boost.weaponID == weaponID).Select(boost => boost.availableQuantity).Sum();
        }

        public Boost GetConsumableBoostByWeaponIDAndBoostID(int weaponID, int boostID)
        {
            // Both IDs must match, so the same boost ID may appear under different weapons.
            return boostsArray.Where(boost => boost.weaponID == weaponID && boost.ID == boostID).FirstOrDefault();
        }


        public WeaponParts GetRandomNonConsumableWeaponPart()
        {
            // The int overload of Random.Range excludes its max, so the index runs from 0 to
            // Length - 1. Every entry is equally likely whatever its probability field says, and
            // an empty array makes the index-0 lookup throw.
            int randomNum = UnityEngine.Random.Range(0, weaponPartsArray.Length);

            return weaponPartsArray[randomNum];
        }

        public Boost GetRandomConsumableBoost()
        {

            int randomNum = UnityEngine.Random.Range(0, boostsArray.Length);

            return boostsArray[randomNum];

        }

        #endregion


        #region onPurchase or onReward
        //on weapon Purchase 
        public void BuildWeapon(int weaponID)
        {
            Weapon weapon = GetNonConsumableWeaponByID(weaponID);
            // The current level is read before currentLevelNo is reset to 1, so its counts give
            // the leftover parts. For example, currentLevelNo 1 with currentParts 12 and
            // partsRequired 10 leaves level 1 with 2 parts.
            WeaponLevel weaponLevel = weapon.weaponLevelsArray[weapon.currentLevelNo - 1];

            weapon.isBuild = true;
            weapon.currentLevelNo = 1;
            weapon.weaponLevelsArray[weapon.currentLevelNo - 1].currentParts = weaponLevel.currentParts - weaponLevel.partsRequired;


            // Announces the build and adds a selection card for the newly built weapon, because
            // the selection list only collects built weapons when it is first created. This
            // requires WeaponsSelectionViewManager.instance to exist.
            EventHandler.OnWeaponBuild.Send(weaponID);
            WeaponsSelectionViewManager.instance.PopulateWeaponSelectionView(weapon);

            SaveWeaponsToDatabase();
        }

        //on weapon upgradation
        public void UpgradeWeapon(int weaponID)
        {
            Weapon weapon = GetNonConsumableWeaponByID(weaponID);

            // Charges the upgrade cost of the level being left, which is read before the increment
            // below.
            VirtualCurrencyManager.instance.SubtractSilverCurrency(weapon.weaponLevelsArray[weapon.currentLevelNo - 1].upgradeCost);

            weapon.currentLevelNo++;

            // Sends the same event as BuildWeapon.
            EventHandler.OnWeaponBuild.Send(weaponID);

            SaveWeaponsToDatabase();
        }


        //on parts purchased
        public void UpgradeWeaponParts(int weaponID, int weaponParts, bool isReward)
        {
            Weapon weapon = GetNonConsumableWeaponByID(weaponID);
            WeaponLevel weaponLevel = weapon.weaponLevelsArray[weapon.currentLevelNo - 1];

           // Adds the bought or rewarded parts to the current level, which sits at index
           // currentLevelNo - 1.
           weaponLevel.currentParts += weaponParts;
           
            // Only a strict overflow carries into the next level, at index currentLevelNo. With
            // currentLevelNo 2, partsRequired 20 and 18 + 5 = 23 parts, level 3 gets 3, while
            // exactly 20 carries nothing. The parts UI only calls this below the last level, where
            // that index exists.
            if(weaponLevel.currentParts > weaponLevel.partsRequired)
            {
                weapon.weaponLevelsArray[weapon.currentLevelNo].currentParts = weaponLevel.currentParts - weaponLevel.partsRequired;
            }
            // Rewards skip the charge and the price rise. Purchases go through SaveWeaponParts,
            // which charges silver, raises the price and saves the parts array.
            if (!isReward)
            {
                SaveWeaponParts(weaponID);
            }
            
            SaveWeaponsToDatabase();

        }

        void SaveWeaponParts(int weaponID)
        {
            WeaponParts weaponParts = GetNonConsumableWeaponPartsByID(weaponID);
            VirtualCurrencyManager.instance.SubtractSilverCurrency(weaponParts.weaponPartsCurrentPrice);
            // The charge above used the old price. The new price is the old one multiplied by
            // weaponPartsUpgradeFactor and rounded, so 100 with a factor of 1.25 becomes 125.
            weaponParts.weaponPartsCurrentPrice = (int)Math.Round((double)(weaponParts.weaponPartsCurrentPrice * weaponParts.weaponPartsUpgradeFactor));

            //update part ui
            EventHandler.OnPartsPerchased.Send();
            SaveWeponPartsToDatabase();
        }

        //boosts
        public void UpdateWeaponBoostsInventory(int weaponID, int boostID, bool isReward)
        {
            Boost consumableBoost = GetConsumableBoostByWeaponIDAndBoostID(weaponID, boostID);

            // Each call adds exactly one unit, whether the boost was bought or rewarded.
            consumableBoost.availableQuantity = consumableBoost.availableQuantity + 1;
            if (!isReward)
            {
                // Purchases charge and reprice before the save below, so the new price is stored
                // together with the quantity.
                SaveWeaponBoosts(boostID, consumableBoost);
            }
            

            SaveBoostsToDatabase();
        }

        void SaveWeaponBoosts(int boostID, Boost consumableBoost)
        {
            VirtualCurrencyManager.instance.SubtractSilverCurrency(consumableBoost.boostCurrentPrice);
            // Unlike parts pricing, the factor here is a fraction added on top of the price. A
            // price of 100 with a factor of 0.2 becomes 100 + 20 = 120.
            consumableBoost.boostCurrentPrice = consumableBoost.boostCurrentPrice + (int)Math.Round((double)(consumableBoost.boostCurrentPrice * consumableBoost.boostUpgradeFactor));

            EventHandler.OnBoostPurchased.Send(boostID);
        }

        public WeaponParts GetWeaponPartForReward()
        {
            // Roulette draw: a value in [0, 1) is compared against the running sum of
            // weaponPartProbability. With probabilities 0.5, 0.3 and 0.2, a draw of 0.65 passes
            // the first entry (0.5) and stops at the second (0.8). If the probabilities sum to no
            // more than the draw, the first entry is returned.
            double randomDouble = random.NextDouble();
            double total = 0;
            for(int i = 0;i < weaponPartsArray.Length;i ++)
            {
                total += weaponPartsArray[i].weaponPartProbability;
                if(randomDouble < total)
                {
                    return weaponPartsArray[i];
                }
            }

            return weaponPartsArray[0];

        }
        public Boost GetBoostForReward()
        {
            // The same cumulative draw over boostProbability, with boostsArray[0] as the fallback.
            double randomDouble = random.NextDouble();
            double total = 0;
            for (int i = 0; i < boostsArray.Length; i++)
            {
                total += boostsArray[i].boostProbability;
                if (randomDouble < total)
                {
                    return boostsArray[i];
                }
            }

            return boostsArray[0];

        }


        #endregion
    }
}
