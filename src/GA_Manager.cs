using GameAnalyticsSDK;

/// <summary>
/// Sends the game's events to the analytics service.
/// </summary>
public static class GA_Manager
{
    public static void LogDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }
}
