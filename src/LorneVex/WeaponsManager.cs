/*
 * Builds the weapons screen chapter by chapter, once, in Awake. For each chapter in
 * GameDataManager that owns at least one weapon, it adds a "Chapter N" heading and, right after
 * it, a row whose WeaponsViewManager fills in that chapter's weapon cards. It needs
 * GameDataManager.instance and a loaded WeaponsInventoryManager.instance before this Awake runs.
 * Each time the panel is enabled, the heading text goes back to "Weapons".
 */
using LorneVex;
using TMPro;
using UnityEngine;

namespace LorneVex
{
    [DevClassHeader("Weapons Manager")]
    public class WeaponsManager : DevMonoBehaviour
    {
        public GameObject weaponsPanel;
        public GameObject weapontHeadingView;
        public GameObject weaponsViewItem;
        public TextMeshProUGUI headingText;


        
        void Awake()
        {
            LoadAllChapterWeaponsView();
        }

        private void OnEnable()
        {
            headingText.text = "Weapons";
        }

        public void PopulateWeaaponView(Chapter chapter)
        {
            GameObject weaponView = Instantiate(weaponsViewItem);
            weaponView.transform.SetParent(weaponsPanel.transform);
            weaponView.transform.ResetLocalScaleAndPosition();

            weaponView.GetComponent<WeaponsViewManager>().LoadWeapons(chapter.chapterID);

        }

        public void PopulateWeaponHeading(Chapter chapter)
        {
            GameObject weaponView = Instantiate(weapontHeadingView);
            weaponView.transform.SetParent(weaponsPanel.transform);
            weaponView.transform.ResetLocalScaleAndPosition();

            weaponView.GetComponentInChildren<TextMeshProUGUI>().text = "Chapter " + chapter.chapterID;

            // Adding the row right after its heading keeps each heading directly above that
            // chapter's weapons in the panel's child order.
            PopulateWeaaponView(chapter);
        }

        void LoadAllChapterWeaponsView()
        {

            foreach (Chapter chapter in GameDataManager.instance.chaptersArray)
            {
                if (WeaponsInventoryManager.instance.GetWeaponsCount(chapter.chapterID) > 0)
                {
                    PopulateWeaponHeading(chapter);
                }
            }
        }
    }
}
