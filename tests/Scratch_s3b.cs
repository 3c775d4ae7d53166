using System;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class Scratch_s3b
    {
        readonly ITestOutputHelper output;
        public Scratch_s3b(ITestOutputHelper o) { output = o; }

        [Fact]
        public void S3bOrder()
        {
            Action[] mine =
            {
                () => { using (var t = new J24_WeaponsTests()) t.J24_WeaponsScreenAndDetail(); },
                () => { using (var t = new J25_LoadoutTests()) t.J25_Loadout(); },
                () => { using (var t = new J26_BoostsTests()) t.J26_BoostsScreen(); },
                () => { using (var t = new J27_SalvageStoreTests()) t.J27_SalvageStore(); },
                () => { using (var t = new J28_LockboxTests()) t.J28_Lockboxes(); },
                () => { using (var t = new J29_LootBagTests()) t.J29_LootBag(); },
            };
            for (int k = 0; k < 6; k++)
            {
                for (int m = 0; m < 6; m++)
                {
                    if (m != k) continue;
                    mine[m]();
                    for (int r = 0; r < 3; r++)
                    {
                        var j = new J31_J33_LorneVexGameplayTests();
                        try { j.J33_LevelResult(); }
                        catch (Exception e)
                        {
                            output.WriteLine("after " + m + " try " + r + ": " + e.Message + " counter=" + PrefsHandler.GetInstance().RATE_US_COUNTER + " rated=" + PrefsHandler.GetInstance().IS_RATED);
                            var sw = new System.IO.StringWriter(); Example.Screen.Print(sw); output.WriteLine(sw.ToString());
                            foreach (var err in UnityEngine.Host.Errors) output.WriteLine("ERR " + err);
                        }
                        j.Dispose();
                    }
                }
            }
        }
    }
}
