/*
 * Drives the weapon detail panel. When OnWeaponBuild fires, or LoadWeaponAttibutes is called
 * directly, it looks up the weapon, the WeaponLevel whose levelNo equals currentLevelNo, and the
 * weapon's WeaponsUI entry. LoadWeaponData then chooses the image, at most one action button, and
 * the stat texts and bars. Built weapons show their level's stats against the weapon's maxima,
 * while unbuilt ones show the blueprint, dashes and empty bars. Build and upgrade go to
 * WeaponsInventoryManager, and an upgrade first checks silver against the level's upgradeCost.
 */
using DG.Tweening;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LorneVex
{
    /// <summary>
    /// an <Weapons Detail Manager> that manages the weapons detail i.e. upgradation
    /// </summary>
    [DevClassHeader("Weapons Detail Manager", true, "icon_v2", false, "")]
    public class WeaponsDetailUIManager : DevMonoBehaviour
    {
        #region publicVariables
        //Common
        public Image weaponImage;

        #region Image_Part
        public Image weaponDamageProgressImage;

        public Image weaponFireRateProgressImage;

        public Image weaponReloadProgressImage;

        public Image weaponMagazineProgressImage;

        public Image weaponPartsProgressImage;
        #endregion Image_Part

        #region Text_Part
        public TextMeshProUGUI weaponNameText;

        public TextMeshProUGUI weaponLevelText;

        public TextMeshProUGUI weaponDamageValueText;

        public TextMeshProUGUI weaponFireRateValueText;

        public TextMeshProUGUI weaponReloadValueText;

        public TextMeshProUGUI weaponMagazineText;

        public TextMeshProUGUI weaponPartsText;

        public TextMeshProUGUI weaponUpgradeCostText;
        #endregion Text_Part

        #region Button
        public Button weaponBuildButton;

        public Button weaponUpgradeButton;

        public Button weaponPartsButton;
        #endregion Button

        //UI Panel
        public GameObject upgradeProgressPanel;
        #endregion

        #region privateVariables
        private Weapon weapon;

        private WeaponsUI weaponUI;

        private WeaponLevel weaponLevel;

        #endregion privateVariables

        #region singleton-weapon-detail-panel

        /// <summary>
        /// Points at the first copy that ran Awake.
        /// </summary>
        public static WeaponsDetailUIManager instance;

        #endregion

        #region Subscribe Menu Events
        private void OnEnable()
        {
            EventHandler.OnWeaponBuild.AddListener(LoadWeaponAttibutes);
        }

        private void OnDisable()
        {
            EventHandler.OnWeaponBuild.RemoveListener(LoadWeaponAttibutes);
        }
        #endregion Subscribe Menu Events

        #region weapon-detail-panel-init
        private void Awake()
        {
            MakeSingleton();
        }

        #region--Make_her_a_singleton--
        private void MakeSingleton()
        {
            if (instance == null)
            {
                // Only the first copy to wake is kept; a later one destroys its whole GameObject,
                // not just this component.
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }
        #endregion ------------------
        #endregion weapon-detail-panel-init

        #region Update Selected Weapon View
        public void LoadWeaponAttibutes(int selectedWeaponID)
        {
            weapon = WeaponsInventoryManager.instance.GetNonConsumableWeaponByID(selectedWeaponID);

            // FirstOrDefault gives null when no level has levelNo equal to currentLevelNo, for
            // example a current level of 0 when levels are numbered from 1; LoadWeaponData handles
            // that case.
            weaponLevel = weapon.weaponLevelsArray.Where(level => level.levelNo == weapon.currentLevelNo).FirstOrDefault();

            weaponUI = WeaponsInventoryManager.instance.GetWeaponUI(weapon.ID);

            LoadWeaponData();
        }
        #endregion Update Selected Weapon View

        #region weapon-detail-panel-update-view
        private void LoadWeaponData()
        {
            // With no matching level, all buttons are hidden and the method returns before any
            // text or image changes, leaving the previous weapon's values on screen.
            if (weaponLevel == null)
            {
                DisableButton();
                return;
            }
            if (weapon.isBuild)
            {
                weaponImage.sprite = weaponUI.weaponImage;
                // A built weapon always shows exactly one button: 10 of 10 parts shows upgrade
                // with its cost, and 8 of 10 shows the parts button.
                if (weaponLevel.currentParts >= weaponLevel.partsRequired)
                {
                    EnableButton(weaponUpgradeButton);
                    weaponUpgradeCostText.text = "Upgrade - " + weaponLevel.upgradeCost;
                }
                else
                {
                    EnableButton(weaponPartsButton);
                }
                LoadWeaponValueForBuildWeapon();
            }
            else
            {
                weaponImage.sprite = weaponUI.weaponBluePrint;
                // Hides all buttons first so none stays from the previously shown weapon; the
                // build button appears only once enough parts are collected.
                DisableButton();
                if (weaponLevel.currentParts >= weaponLevel.partsRequired)
                {
                    EnableButton(weaponBuildButton);
                }
                LoadWeaponValueForUnBuildWeapon();

            }
            weaponNameText.text = weapon.weaponName;

            weaponPartsText.text = weaponLevel.currentParts + "/" + weaponLevel.partsRequired;

            // Set directly without a tween, unlike the stat bars; 8 of 10 parts gives 0.8.
            weaponPartsProgressImage.fillAmount = (float)GetWeaponProgress(weaponLevel.currentParts, weaponLevel.partsRequired);

            // The top level is recognised when currentLevelNo equals the number of levels, which
            // assumes levels are numbered 1 to Length; at that level the buttons chosen above are
            // hidden again along with the progress panel.
            if (weapon.currentLevelNo == weapon.weaponLevelsArray.Length)
            {
                DisableButton();
                upgradeProgressPanel.SetActive(false);
            }
            else
            {
                upgradeProgressPanel.SetActive(true);
            }
        }

        private void LoadWeaponValueForUnBuildWeapon()
        {
            weaponLevelText.text = "LVL -";

            weaponDamageValueText.text = "- /" + weapon.maxBulletDamage;

            weaponMagazineText.text = "- /" + weapon.maxWeaponMagazineSize;

            weaponReloadValueText.text = "- /" + weapon.maxWeaponReloadingTime;

            weaponFireRateValueText.text = "- /" + weapon.maxBulletFireRate;

            weaponDamageProgressImage.DOFillAmount(0, 0.5f);

            weaponFireRateProgressImage.DOFillAmount(0, 0.5f);

            weaponMagazineProgressImage.DOFillAmount(0, 0.5f);

            weaponReloadProgressImage.DOFillAmount(0, 0.5f);
        }

        private void LoadWeaponValueForBuildWeapon()
        {
            weaponLevelText.text = "LVL " + weapon.currentLevelNo;

            weaponDamageValueText.text = weaponLevel.bulletDamage + "/" + weapon.maxBulletDamage;

            weaponFireRateValueText.text = weaponLevel.bulletFireRate + "/" + weapon.maxBulletFireRate;

            weaponMagazineText.text = weaponLevel.weaponMagazineSize + "/" + weapon.maxWeaponMagazineSize;

            weaponReloadValueText.text = weaponLevel.weaponReloadingTime + "/" + weapon.maxWeaponReloadingTime;

            weaponDamageProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.bulletDamage, weapon.maxBulletDamage), 0.5f);

            weaponFireRateProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.bulletFireRate, weapon.maxBulletFireRate), 0.5f);

            weaponMagazineProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.weaponMagazineSize, weapon.maxWeaponMagazineSize), 0.5f);

            // Each bar is the level value divided by the weapon's maximum, so a reload time of 1.5
            // against a maximum of 3 fills half the bar.
            weaponReloadProgressImage.DOFillAmount((float)GetWeaponProgress(weaponLevel.weaponReloadingTime, weapon.maxWeaponReloadingTime), 0.5f);
        }

        private void EnableButton(Button buttonToActive)
        {
            // Hides all three buttons first so only the requested one is visible.
            DisableButton();
            buttonToActive.gameObject.SetActive(true);
        }

        private void DisableButton()
        {
            weaponUpgradeButton.gameObject.SetActive(false);
            weaponBuildButton.gameObject.SetActive(false);
            weaponPartsButton.gameObject.SetActive(false);
        }

        private double GetWeaponProgress(double current, double total)
        {
            // Division in double, so integer inputs such as 12 and 30 give 0.4 rather than 0.
            return current / total;
        }
        #endregion weapon-detail-panel-update-view

        #region Assemble Or Upgrade

        public void BuildSelectedWeapon()
        {
            // No currency or parts check happens here; the build button is shown only when parts
            // suffice, and that visibility is the only gate.
            WeaponsInventoryManager.instance.BuildWeapon(weapon.ID);
            if (SoundManager.instance)
            {
                SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
            }
        }

        public void UpgradeSelectedWeapon()
        {
            // The cost comes from the current level, so it is the price shown on the upgrade
            // button.
            if (VirtualCurrencyManager.instance.currentSilver >= weaponLevel.upgradeCost)
            {
                WeaponsInventoryManager.instance.UpgradeWeapon(weapon.ID);
                if (SoundManager.instance)
                {
                    SoundManager.instance.PlaySound(SoundsEnum.Button.ToString(), true);
                }
            }
            else
            {
                MainMenuManager.instance.OpenSilverCurrencyPanel();
            }
        }
        #endregion Assemble Or Upgrade
    }
}
