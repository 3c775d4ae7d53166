using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class Scratch_s6a : GameTest
    {
        [Fact]
        public void Scratch_Ads()
        {
            Load("MainMenuScene");
            Host.RunSeconds(5);
            System.Console.WriteLine("DBG gm=" + (GameManager.instance is null ? "null" : "set") + " ads=" + (AdsManager.Instance == null));
            try { ConsoliAds.Instance.ShowRewardedVideo(6); } catch (System.Exception e) { System.Console.WriteLine("DBG threw " + e.GetType().Name); }
            System.Console.WriteLine("DBG errors=" + string.Join(";", Host.Errors));
        }
    }
}
