// Stand-ins for the outside services the game calls: the ad and store SDK (ConsoliGSSUtills) and
// the analytics service (CustomAnalytics). They log what they were asked; no ad is shown, no store
// opens and nothing is sent.
using UnityEngine;

public static class ConsoliGSSUtills
{
    public static void hideBanner() => Debug.Log("ConsoliGSSUtills.hideBanner: no banner here");
    public static void showAd(int placement) => Debug.Log("ConsoliGSSUtills.showAd(" + placement + "): no ad is shown here");
    public static void openRateApp() => Debug.Log("ConsoliGSSUtills.openRateApp: no store here");
}

public static class CustomAnalytics
{
    public static void logDesignEvent(string name) => Debug.Log("CustomAnalytics.logDesignEvent: " + name);
    public static void logLevelFailed(string message, string level) => Debug.Log("CustomAnalytics.logLevelFailed: " + message + level);
}
