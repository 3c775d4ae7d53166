// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK.GameAnalytics): design events are printed.
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Console.WriteLine("GameAnalytics: design event " + eventName);
        }
    }
}
