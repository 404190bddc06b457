/*
 * Tests BotController's recording and playback through a BotInput on one car. Each test builds a
 * fresh controller in design mode with empty bot data. Drive runs frames on the controller's
 * object only, with keys held, and collects the steering that BotInput reports after each frame.
 * Recording is expected to store only changes of steering, with their times and the car's start
 * pose. Playback is expected to restore that pose, replay the inputs at their times whatever keys
 * are held, and then stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BotTests : SceneTest
{
    private readonly BotController bots;
    private readonly GameObject car = new GameObject("Car");
    private readonly IinputSource input;

    public BotTests()
    {
        bots = new GameObject("BotController").AddComponent<BotController>();
        bots.isDesignMode = true;
        bots.botsData = ScriptableObject.CreateInstance<BotsDataScriptable>();
        input = car.AddComponent<BotInput>();
    }

    private List<float> Drive(int frames, params KeyCode[] keys)
    {
        var steering = new List<float>();
        for (int i = 0; i < frames; i++)
        {
            // The car holding BotInput gets no messages here; its steering is read after the
            // controller's frame.
            Frame(bots.gameObject, keys);
            steering.Add(input.GetInput());
        }
        return steering;
    }

    private static double[] Seconds(BotSequence sequence)
    {
        // Times are float sums of 0.02 steps, so they are rounded before the exact comparison with
        // 0.02, 0.06 and so on.
        return sequence.timeStamps.Select(t => Math.Round(t, 2)).ToArray();
    }

    [Fact]
    public void RecordingStoresEachChangeOfTheKeyboardWithItsTimeAndTheStartPose()
    {
        bots.currentMode = BotController.BotControllerMode.record;
        car.transform.position = new Vector3(1, 2, 3);
        car.transform.eulerAngles = new Vector3(0, 90, 0);
        bots.StartRecording(car.transform, "jeep");

        // D and LeftArrow steer like RightArrow and A: frame 1 stores 1 at 0.02, frame 3 stores 0
        // at 0.06, frame 5 stores -1 at 0.10, and the repeats in frames 2 and 4 are not stored.
        var steering = Drive(2, KeyCode.D).Concat(Drive(2)).Concat(Drive(1, KeyCode.LeftArrow)).ToList();
        bots.Stop();

        Assert.Equal(new float[] { 1, 1, 0, 0, -1 }, steering);
        var sequence = Assert.Single(bots.botsData.botData);
        Assert.Equal("jeep", sequence.cartShortCode);
        Assert.Equal(new Vector3(1, 2, 3), sequence.initialPosition);
        Assert.Equal(new Vector3(0, 90, 0), sequence.initialRotation);
        Assert.Equal(new[] { 1, 0, -1 }, sequence.input);
        Assert.Equal(new[] { 0.02, 0.06, 0.1 }, Seconds(sequence));
    }

    [Fact]
    public void ASecondRecordingKeepsItsFirstInput()
    {
        bots.currentMode = BotController.BotControllerMode.record;
        bots.StartRecording(car.transform, "jeep");
        Drive(1, KeyCode.RightArrow);
        Drive(1);
        bots.StopRecording();

        // The first recording ended on 0, yet this one is expected to store its opening 0, with
        // its timer restarted so that it reads 0.02.
        bots.StartRecording(car.transform, "jeep");
        Drive(1);
        Drive(1, KeyCode.A);
        bots.StopRecording();

        var second = bots.botsData.botData[1];
        Assert.Equal(new[] { 0, -1 }, second.input);
        Assert.Equal(new[] { 0.02, 0.04 }, Seconds(second));
    }

    [Fact]
    public void PlaybackReturnsTheRecordedInputsFromTheirTimesThenStops()
    {
        bots.currentMode = BotController.BotControllerMode.playback;
        // A sedan sequence comes first, so playback must pick by cart code rather than take the
        // first entry.
        bots.botsData.botData.Add(new BotSequence { cartShortCode = "sedan", input = { 1 }, timeStamps = { 0 } });
        bots.botsData.botData.Add(new BotSequence
        {
            cartShortCode = "jeep",
            initialPosition = new Vector3(5, 0, 5),
            initialRotation = new Vector3(0, 180, 0),
            timeStamps = { 0.01f, 0.05f, 0.09f },
            input = { 1, -1, 1 },
        });

        bots.StartPlayback(car.transform, "jeep");

        Assert.Equal(new Vector3(5, 0, 5), car.transform.position);
        Assert.Equal(new Vector3(0, 180, 0), car.transform.eulerAngles);
        // Expected trace: frames at 0.02 and 0.04 give 1 from 0.01, 0.06 and 0.08 give -1, 0.10
        // gives 1, and at 0.12 the run ends at 0. Holding A changes nothing.
        Assert.Equal(new float[] { 1, 1, -1, -1, 1, 0, 0 }, Drive(7, KeyCode.A));
        Assert.False(bots.runTimer);
        Assert.Equal(0.12f, bots.GetTime());
    }

    [Fact]
    public void StopInPlaybackEndsItWithoutSavingASequence()
    {
        bots.currentMode = BotController.BotControllerMode.playback;
        // The second input lies 10 s away, so Stop comes in the middle of the playback.
        bots.botsData.botData.Add(new BotSequence { cartShortCode = "jeep", input = { 1, 0 }, timeStamps = { 0, 10 } });
        bots.StartPlayback(car.transform, "jeep");

        bots.Stop();

        Assert.False(bots.runTimer);
        Assert.Single(bots.botsData.botData);
    }

    [Fact]
    public void PlaybackOfACodeWithNoSequenceLogsTheErrorAndThrows()
    {
        bots.currentMode = BotController.BotControllerMode.playback;

        // No sequence has the code tank, so an error is expected in the log along with the
        // exception.
        Assert.Throws<ArgumentOutOfRangeException>(() => bots.StartPlayback(car.transform, "tank"));
        Assert.Contains("Error: THERE IS NO BOT BEHAVIOURS RECORDED FOR CAR TYPE: tank", log.ToString());
    }
}
