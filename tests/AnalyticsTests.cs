/*
 * Checks AnalyticsManager's events: a release build sends each event to the stub service and logs
 * its result, while a debug build only logs the event.
 */
using UnityEngine;
using Xunit;

public class AnalyticsTests : SceneTest
{
    [Fact]
    public void TheSceneManagerSendsAnEventAndLogsItsParameters()
    {
        var manager = new GameObject("AnalyticsManager").AddComponent<AnalyticsManager>();

        AnalyticsManager.Instance.Revive("desert", AnalyticsManager.reviveByAds, true);

        Assert.Same(manager, AnalyticsManager.Instance);
        Assert.Contains("Analityc result: Ok", log.ToString());
        Assert.Contains("Event name : revive\n CustomEvent : map_id: desert\nway: ads\nis_success: True\n", log.ToString());
    }

    [Fact]
    public void ADebugBuildOnlyLogsTheEvent()
    {
        Debug.isDebugBuild = true;

        // A null parameter dictionary is expected to log as an empty parameter list.
        AnalyticsManager.CustomEvent("menu_open", null);

        Assert.DoesNotContain("Analityc result", log.ToString());
        Assert.Contains("Event name : menu_open\n CustomEvent : \n", log.ToString());
    }
}
