// Stand-in for the analytics service (not here): an event is written to the log instead of sent.
using UnityEngine;

public static class AnalyticsIntegration
{
    public static void LogEvent(string eventName) { Debug.Log("Analytics event: " + eventName); }
}
