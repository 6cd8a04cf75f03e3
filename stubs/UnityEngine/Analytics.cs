// Stand-in for the Unity engine's analytics service: each custom event is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
        }
    }
}
