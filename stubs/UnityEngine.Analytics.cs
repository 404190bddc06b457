// Stand-in for Unity's analytics service (UnityEngine.Analytics): takes each event and sends it
// nowhere.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok,
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            return AnalyticsResult.Ok;
        }
    }
}
