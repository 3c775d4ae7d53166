/*
 * Exercises the weapon loadout on a stage's weapon selection screen. Tapping a listed weapon fills
 * the primary slot first and then the secondary one. Run becomes pressable only when both slots
 * are filled. Tapping a chosen weapon again clears its slot, and a third weapon is ignored while
 * both slots are full. The second test builds a weapon through WeaponsInventoryManager before
 * opening the screen, so that weapon is listed.
 */
using System.Linq;
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J25_LoadoutTests : GameTest
    {
        [Fact]
        public void J25_Loadout()
        {
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Do("tap C1Stage1Button");
            Do("tap ChooseWeaponsButton");
            string[] listed = Find("LoadoutList").GetComponentsInChildren<WeaponsSelectionItemManager>().Select(i => i.weaponNameText.text).ToArray();
            // A fresh save lists only these two weapons, in this order.
            Assert.Equal(new[] { "Gatling Gun", "Assault Rifle" }, listed);

            Do("tap Gatling Gun");
            // One filled slot is not enough to enable Run.
            Assert.False(Find<Button>("RunButton").interactable);
            Do("tap Assault Rifle");
            Assert.True(Find<Button>("RunButton").interactable);
            Assert.False(Shown("SelectWeaponsText"));
            // The text includes the literal <br> tag, so the comparison checks the raw string.
            Assert.Equal("You Have <br>1", Find("SecondarySlot").GetComponentInChildren<WeaponsPreviewItemManager>().boostCountText.text);

            // Tapping a chosen weapon again clears its slot.
            Do("tap Assault Rifle");
            Assert.False(Find<Button>("RunButton").interactable);
            // Clearing removes the preview object from the secondary slot, while the primary slot
            // keeps its one child.
            Assert.Equal(0, Find("SecondarySlot").transform.childCount);
            Assert.Equal(1, Find("PrimarySlot").transform.childCount);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void J25_FullLoadoutIgnoresAThirdWeapon()
        {
            // Rocket Launcher built from rewarded parts; in a slot it offers no boost.
            Load("MainMenuScene");
            // The weapon needs its 10 parts before BuildWeapon can build it.
            WeaponsInventoryManager.instance.UpgradeWeaponParts(2, 10, true);
            WeaponsInventoryManager.instance.BuildWeapon(2);
            Do("tap StoryModeButton");
            Do("tap C1Stage1Button");
            Do("tap ChooseWeaponsButton");
            Do("tap Gatling Gun");
            Do("tap Rocket Launcher");
            WeaponsPreviewItemManager rocket = Find("SecondarySlot").GetComponentInChildren<WeaponsPreviewItemManager>();
            // A weapon without a boost shows empty count text and a boost button that cannot be
            // pressed.
            Assert.Equal("", rocket.boostCountText.text);
            Assert.False(rocket.boostButton.interactable);

            // Both slots full: a third weapon changes nothing.
            Do("tap Assault Rifle");
            Assert.True(Find<Button>("RunButton").interactable);
            Assert.Equal(1, Find("SecondarySlot").transform.childCount);
            // Id 2, the weapon built above, is still in the secondary slot, so the third tap
            // replaced nothing.
            Assert.Equal(2, Find("SecondarySlot").GetComponentInChildren<WeaponsPreviewItemManager>().GetWeaponID());
            Assert.Empty(Host.Errors);
        }
    }
}
