using UnityEngine;

/// <summary>
/// Gameplay events for analytics. No analytics service is connected, so each event is logged.
/// </summary>
public static class Analytics
{
    public static void AcquirePickup(string stage, string pickupType)
    {
        Debug.Log("Analytics: AcquirePickup stage=" + stage + " type=" + pickupType);
    }

    public static void OpenedURL(string url)
    {
        Debug.Log("Analytics: OpenedURL " + url);
    }
}
