/*
 * Each method sends one Unity Analytics custom event under a fixed name, with its argument as the
 * only value (ShareUIImpressions sends none), so each event's name and value key are fixed here.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace Velvomex.Ohsheep.Analytic
{
    /// <summary>
    /// Sends each of the game's analytics events with its values.
    /// </summary>
    public static class AnalyticsController
    {
        public static void SendplayfabGameLaunchAnalytics(bool isLoggedIn)
        {
            // The bool goes in unchanged, so the event records true or false under isLoggedIn.
            Analytics.CustomEvent("PlayfabGameLaunch", new Dictionary<string, object> { { "isLoggedIn", isLoggedIn } });
        }

        public static void SendAdsBootupAnalytics(string status)
        {
            Analytics.CustomEvent("AdsBootup", new Dictionary<string, object> { { "status", status } });
        }

        public static void SendAdsImpressionsAnalytics(string status)
        {
            Analytics.CustomEvent("AdsImpressions", new Dictionary<string, object> { { "status", status } });
        }

        public static void SendShareUIImpressionsAnalytics()
        {
            Analytics.CustomEvent("ShareUIImpressions", new Dictionary<string, object>());
        }

        public static void SendShareUIEngagementAnalytics(int woolLevel)
        {
            // The wool level is sent as an int under woolLevel.
            Analytics.CustomEvent("ShareUIEngagement", new Dictionary<string, object> { { "woolLevel", woolLevel } });
        }
    }
}
