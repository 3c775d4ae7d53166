// J18 Damage feedback: the blood screen fades in and out, the hit marker turns toward the attacker;
// the older armour-and-health bars (nothing in the game calls these: direct calls).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J18_DamageFeedbackTests : GameTest
    {
        [Fact]
        public void J18_DamageFeedback()
        {
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            Load("GamePlayScene");
            Do("wait 2");
            Do("tap InformationPanel");
            Do("wait 5");
            Transform attacker = new GameObject("Attacker").transform;
            attacker.position = GameObject.FindWithTag("Player").transform.position + new Vector3(10, 0, 0);
            DamageIndicator.instance.ShowDamageIndicator(attacker);
            Do("wait 0.1");
            Assert.Equal(0.4f, Find<Image>("BloodOverlay").color.a, 2);
            Assert.Equal(270f, Find("Indicator").transform.localRotation.eulerAngles.z, 1);
            Do("wait 2");
            Assert.Equal(0f, Find<Image>("BloodOverlay").color.a);

            PlayerHealth bars = Find<PlayerHealth>("ArmourHealthBars");
            bars.TakeDamage(20);
            Assert.Equal(0.9f, Find<Image>("OldArmorBar").fillAmount, 3);
            Assert.Equal(0.9f, Find<Image>("OldHealthBar").fillAmount, 3);
            bars.TakeDamage(1000);
            Assert.True(bars.isdead && Shown("LevelFailedDialog"));
            Assert.Empty(Host.Errors);
        }
    }
}
