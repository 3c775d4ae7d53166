/*
 * Runs the weapon selection screen. In Awake it lists a card for every built weapon. Tapping a
 * card calls SelectWeapon, which fills or clears a primary and a secondary preview slot. The run
 * button becomes usable only when both slots hold a weapon. Weapons built later get their cards
 * through PopulateWeaponSelectionView, which BuildWeapon in WeaponsInventoryManager calls.
 */
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    [DevClassHeader("Weapon Selection View Manager")]
    public class WeaponsSelectionViewManager : DevMonoBehaviour
    {
        public GameObject weaponContentPanel;
        public GameObject weaponSelectionItem;
        public GameObject weaponPreviewItem;
        public GameObject primaryWeaponPanel;
        public GameObject secondaryWeaponPanel;
        public Button runButton;
        public TextMeshProUGUI weaponsText;

        int lastSelectedWeaponId;

        GameObject primaryWeaponObject;
        GameObject secondaryWeaponObject;
        public static WeaponsSelectionViewManager instance;

        Weapon weapon;
        WeaponsUI weaponUI;
        WeaponLevel weaponLevel;
        bool primarySlotOpen = true, secondarySlotOpen = true;
        void Awake()
        {
            MakeSingleton();
            LoadAllWeaponsSelectionView();
        }

            /// <summary>
            /// Keeps the first instance. Unlike the inventory manager it does not call
            /// DontDestroyOnLoad, so it stays tied to its scene.
            /// </summary>
            void MakeSingleton()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(this.gameObject);
            }
        }

        public void PopulateWeaponSelectionView(Weapon consumableWeapon)
        {
            GameObject weaponView = Instantiate(weaponSelectionItem);
            weaponView.transform.SetParent(weaponContentPanel.transform);
            weaponView.transform.ResetLocalScaleAndPosition();

            // Cards load by ID, so they read the inventory's entry rather than the object passed
            // in here.
            weaponView.GetComponent<WeaponsSelectionItemManager>().LoadWeaponAttibutes(consumableWeapon.ID);

        }

        void LoadAllWeaponsSelectionView()
        {
            foreach (Weapon weapon in WeaponsInventoryManager.instance.weaponsArray)
            {
                
                // Unbuilt weapons get no card here.
                if(weapon.isBuild)
                {
                      PopulateWeaponSelectionView(weapon);
                }
               



            }
        }

        /// <summary>
        /// Tapping a weapon that is already in a slot clears that slot; otherwise the primary slot
        /// fills first, then the secondary. The cases are: both slots empty loads the primary; an
        /// empty primary with a different secondary loads the primary; a primary holding another
        /// weapon with an empty secondary loads the secondary; with both slots full of other
        /// weapons, nothing changes.
        /// </summary>
        public void SelectWeapon(int weaponID)
        {
            if (primaryWeaponObject == null)
            {
                if (secondaryWeaponObject == null)
                {
                    LoadPrimaryWeaponSlot(weaponID);
                }
                else if (secondaryWeaponObject.GetComponent<WeaponsSelectionItemManager>().GetWeaponID() == weaponID)
                {
                    // Destroy takes effect at the end of the frame. From then on the slot field
                    // compares equal to null, so the next tap sees the slot as empty.
                    Destroy(secondaryWeaponObject);
                    runButton.interactable = false;
                    weaponsText.gameObject.SetActive(true);
                    return;

                }
                else
                {
                    LoadPrimaryWeaponSlot(weaponID);
                }
            }
            else
            {
                if(primaryWeaponObject.GetComponent<WeaponsSelectionItemManager>().GetWeaponID() == weaponID)
                {
                    Destroy(primaryWeaponObject);
                    runButton.interactable = false;
                    weaponsText.gameObject.SetActive(true);
                    return;
                }

                if (secondaryWeaponObject == null)
                {
                  
                    LoadSecondaryWeaponSlot(weaponID);
                }
                else if (secondaryWeaponObject.GetComponent<WeaponsSelectionItemManager>().GetWeaponID() == weaponID)
                {
                    Destroy(secondaryWeaponObject);
                    runButton.interactable = false;
                    weaponsText.gameObject.SetActive(true);
                    return;
                }
            }
            // Reached after a load or after a tap that changed nothing. The clearing branches
            // return early, having already disabled the run button.
            if (primaryWeaponObject != null && secondaryWeaponObject != null)
            {
                runButton.interactable = true;
                weaponsText.gameObject.SetActive(false);
            }
            
        }



        void LoadPrimaryWeaponSlot(int weaponID)
        {
            primaryWeaponObject = Instantiate(weaponPreviewItem);
            primaryWeaponObject.transform.SetParent(primaryWeaponPanel.transform);
            primaryWeaponObject.transform.ResetLocalScaleAndPosition();

            primaryWeaponObject.GetComponent<WeaponsPreviewItemManager>().LoadWeaponAttibutes(weaponID);
        }

        void LoadSecondaryWeaponSlot(int weaponID)
        {
            secondaryWeaponObject = Instantiate(weaponPreviewItem);
            secondaryWeaponObject.transform.SetParent(secondaryWeaponPanel.transform);
            secondaryWeaponObject.transform.ResetLocalScaleAndPosition();

            secondaryWeaponObject.GetComponent<WeaponsPreviewItemManager>().LoadWeaponAttibutes(weaponID);
        }
    }
}
