// Stand-in for the GameAnalytics service (GameAnalyticsSDK): keeps the design events in the order sent and logs each.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> designEvents = new List<string>();

        public static void NewDesignEvent(string eventName)
        {
            designEvents.Add(eventName);
            Debug.Log("GameAnalytics design event: " + eventName);
        }
    }
}
