// Stand-in for the engine: Analytics custom events, written to the log.
namespace UnityEngine.Analytics
{
    /// <summary>
    /// Outcome of an analytics call.
    /// </summary>
    public enum AnalyticsResult
    {
        Ok
    }

    /// <summary>
    /// Sends nothing: each event is logged.
    /// </summary>
    public static class Analytics
    {
        /// <summary>
        /// Logs "Analytics event: &lt;name&gt;" and answers Ok.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            Debug.Log("Analytics event: " + customEventName);
            return AnalyticsResult.Ok;
        }
    }
}
