/*
 * Drives the gameplay scene, in the first test with a loadout set through WeaponLoadOutManager's
 * static indices. It checks which arm prefabs the camera holds, their starting ammo and damage,
 * gun switching, the per-weapon kill count and the grenade. It also checks ammo refills by video
 * and by silver, and the refusal when silver is short.
 */
using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J14_LevelWeaponsTests : GameTest
    {
        static string[] Active(Transform camera)
        {
            // Without includeInactive, GetComponentsInChildren skips inactive objects, so this
            // lists only the arms currently shown.
            return camera.GetComponentsInChildren<ArmControllerScript>().Select(a => a.name).ToArray();
        }

        [Fact]
        public void J14_LevelWeapons()
        {
            // The loadout picked the AK47 (5) and the revolver (1).
            WeaponLoadOutManager.primaryWeaponIndex = 5;
            WeaponLoadOutManager.secondaryWeaponIndex = 1;
            // The indices are static, so they are reset in finally for the tests that follow, even
            // if an assertion fails.
            try
            {
                Load("GamePlayScene");
                Do("wait 2.5");
                Do("tap InformationPanel");
                Transform camera = Camera.main.transform;
                // With includeInactive the list also holds the hidden arms, in child order:
                // primary, secondary, grenade.
                Assert.Equal(new[] { "AK47(Clone)", "Revolver(Clone)", "Grenade(Clone)" }, camera.GetComponentsInChildren<ArmControllerScript>(true).Select(a => a.name));
                ArmControllerScript ak = camera.GetChild(0).GetComponent<ArmControllerScript>();
                Assert.Equal(new float[] { 20, 20, 45, 0.3f }, new[] { ak.currentAmmo, ak.ShootSettings.ammo, ak.ShootSettings.bulletDamage, ak.ShootSettings.fireRate });
                Assert.Equal("20", Find<UnityEngine.UI.Text>("BulletsText").text);

                Do("tap SwitchGunButton");
                Assert.Equal(new[] { "Revolver(Clone)" }, Active(camera));

                // A kill is counted for the weapon in hand.
                Do("touch Door");
                Do("wait 2.5");
                Do("tap InformationPanel");
                Do("touch Safe");
                // Damage of 1000 kills the first enemy while the Revolver, index 1, is in hand.
                HeistManager.instance.enemiesList[0].ApplyDamage(1000);
                Assert.Equal(1, GameManager.instance.totalKills);
                Assert.Equal(1, GameManager.instance.killWithWeaponIndex[1]);

                Do("tap GrenadeButton");
                Assert.Equal(new[] { "Grenade(Clone)" }, Active(camera));

                // Ammo refill: by video (once the ads are bound), then for 500 silver.
                Do("wait 4");
                Do("tap AmmoButton");
                Do("tap RefillVideoButton");
                Assert.False(Shown("RefillAmmoPanel"));
                // The video refill leaves 10 grenades in the save.
                Assert.Equal(10, DataManager.Instance.Load().totalGrandes);
                Do("tap AmmoButton");
                Do("tap RefillSilverButton");
                Assert.False(Shown("RefillAmmoPanel"));
                // The silver refill costs 500: 1000 − 500 = 500 shown.
                Assert.Equal("500", Find<UnityEngine.UI.Text>("SilverCoinsText").text);
                Assert.Empty(Host.Errors);
            }
            finally
            {
                WeaponLoadOutManager.primaryWeaponIndex = 0;
                WeaponLoadOutManager.secondaryWeaponIndex = 0;
            }
        }

        [Fact]
        public void J14_AmmoRefillRefusedWithoutSilver()
        {
            // 300 silver is under the 500 refill price.
            File.WriteAllText(PlayerFile, "{\"silverCoins\":300,\"totalEnergy\":20,\"totalGrandes\":3}");
            Load("GamePlayScene");
            Do("tap AmmoButton");
            Do("tap RefillSilverButton");
            // Short of the 500 silver: the not-enough panel opens, nothing is spent or refilled.
            Assert.True(Shown("NotEnoughCoinsPanel") && Shown("RefillAmmoPanel"));
            PlayerData saved = DataManager.Instance.Load();
            Assert.Equal(new[] { 300, 3 }, new[] { saved.silverCoins, saved.totalGrandes });
            Assert.Equal("300", Find<UnityEngine.UI.Text>("SilverCoinsText").text);
            Assert.Empty(Host.Errors);
        }
    }
}
