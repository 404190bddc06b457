/*
 * Tests that a bot in playback fires weapons from the opponent car according to GameData's
 * charging times and its distance from the player. Race adds a jeep sequence with no inputs,
 * starting at the given distance along z from the player car at the origin. It then plays that
 * sequence back, runs the controller's frames for the given seconds, and reads each frame's new
 * log text to note which weapon was fired and at what timer value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest
{
    private readonly GameplayCore core;
    private readonly BotController bots;

    public WeaponTests()
    {
        var gameData = new GameObject("GameData").AddComponent<GameData>();
        gameData.settings.gameBalance.bombChargingTime = 4f;
        // Charging times differ (4 s for bombs, 1 s for rockets), so each weapon's spacing can be
        // told apart.
        gameData.settings.gameBalance.rocketChargingTime = 1f;
        core = new GameObject("GameplayCore").AddComponent<GameplayCore>();
        core.PlayerGameplayModel.Car = new GameObject("PlayerCar");
        core.OpponentGameplayModel.Car = new GameObject("OpponentCar");
        bots = new GameObject("BotController").AddComponent<BotController>();
        bots.currentMode = BotController.BotControllerMode.playback;
        bots.botsData = ScriptableObject.CreateInstance<BotsDataScriptable>();
    }

    /// <summary>
    /// Plays the opponent back from this far off the player for the time given, and returns what
    /// it fired, when.
    /// </summary>
    private List<(string weapon, float time)> Race(float distance, float seconds)
    {
        bots.botsData.botData.Add(new BotSequence { cartShortCode = "jeep", initialPosition = new Vector3(0, 0, distance) });
        bots.StartPlayback(core.OpponentGameplayModel.Car.transform, "jeep");
        var fired = new List<(string, float)>();
        // At 0.02 s a frame, 20 seconds come to about 1000 frames.
        for (int i = 0; i < seconds / Time.fixedDeltaTime; i++)
        {
            // The log's length before the frame marks where this frame's messages start.
            int logged = log.ToString().Length;
            Frame(bots.gameObject);
            string frameLog = log.ToString().Substring(logged);
            if (frameLog.Contains("Bomb thrown by OpponentCar"))
                fired.Add(("Bomb", bots.timer));
            if (frameLog.Contains("Rocket launched by OpponentCar"))
                fired.Add(("Rocket", bots.timer));
        }
        return fired;
    }

    private static void AssertApart(IEnumerable<float> times, float seconds)
    {
        // The gap is counted from 0, so the first shot must also wait longer than the gap, and
        // every later one longer than that after the one before.
        float last = 0;
        foreach (float time in times)
        {
            Assert.True(time - last > seconds, time + " s follows " + last + " s");
            last = time;
        }
    }

    [Fact]
    public void ABotInRangeFiresEachWeaponWhenChargedAndNoTwoWithin3Seconds()
    {
        var fired = Race(8, 20);

        var bombs = fired.Where(f => f.weapon == "Bomb").Select(f => f.time).ToList();
        var rockets = fired.Where(f => f.weapon == "Rocket").Select(f => f.time).ToList();
        Assert.NotEmpty(bombs);
        Assert.NotEmpty(rockets);
        // Each weapon's gap must exceed its charging time plus 2.5 s: more than 6.5 s for bombs
        // and 3.5 s for rockets.
        AssertApart(bombs, 4f + 2.5f);
        AssertApart(rockets, 1f + 2.5f);
        AssertApart(fired.Select(f => f.time), 3f);
    }

    [Fact]
    public void ABotOutOfBombRangeOnlyLaunchesRockets()
    {
        var fired = Race(20, 20);

        Assert.NotEmpty(fired);
        Assert.All(fired, f => Assert.Equal("Rocket", f.weapon));
    }

    [Fact]
    public void NothingIsFiredWithACarMissing()
    {
        // Without the player car, the bot is expected to fire nothing.
        core.PlayerGameplayModel.Car = null;

        Assert.Empty(Race(8, 20));
    }
}
