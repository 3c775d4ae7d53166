// J18 Damage feedback: an enemy's hit fades the blood screen in and out and turns a hit marker toward
// that enemy; the older armour-and-health bars (nothing in the game calls these: direct calls).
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
            Random.InitState(18);
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            Load("GamePlayScene");
            Dismiss(HeistManager.instance.currentLevel.currentLevelString);
            Do("wait 5");
            Do("touch Safe");
            // The police run in; the first shot that hits shows a marker turned toward the shooter
            // (ahead points up, a hit from the right turns it clockwise).
            for (int i = 0; i < 2000 && !Shown("Indicator"); i++) Host.RunFrames(1);
            Transform eye = Camera.main.transform;
            Quaternion marker = Find("Indicator").transform.localRotation;
            float Bearing(Vector3 v) => Mathf.Atan2(v.x, v.z) * Mathf.Rad2Deg;
            Assert.Contains(HeistManager.instance.enemiesList, e => Quaternion.Angle(marker, Quaternion.Euler(0, 0, Bearing(eye.forward) - Bearing(e.transform.position - eye.position))) < 2);
            Do("wait 0.1");
            Assert.Equal(0.4f, Find<Image>("BloodOverlay").color.a, 2);
            // Shot down, they hit no more: the blood fades out, at its own slower fade-out speed.
            foreach (EnemyStateBehaviour e in HeistManager.instance.enemiesList.ToArray()) e.ApplyDamage(1000);
            Do("wait 2");
            float alpha = Find<Image>("BloodOverlay").color.a;
            Assert.InRange(alpha, 0.1f, 0.35f);
            Do("wait 4");
            Assert.InRange(Find<Image>("BloodOverlay").color.a, 0.01f, alpha);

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
