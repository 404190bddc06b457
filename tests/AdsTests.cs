/*
 * Checks that AdsManager's Start initializes ads with GameData's id, in test mode exactly when the
 * build is a development one, by reading the stub's log line.
 */
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StartInitializesAdsWithTheGamesIdInTestModeOnlyInADevelopmentBuild(bool developmentBuild)
    {
        Debug.isDebugBuild = developmentBuild;
        new GameObject("GameData").AddComponent<GameData>().settings.gameSettings.iapUnityId = "1234567";
        var ads = new GameObject("AdsManager");
        ads.AddComponent<AdsManager>();

        ads.SendMessage("Start");

        Assert.Contains("Advertisement initialized for game 1234567, test mode: " + developmentBuild, log.ToString());
    }
}
