/*
 * Records a car's steering changes against a fixed-step clock and replays a stored recording as an
 * opponent's steering. Recording appends an entry only when the input value changes and saves the
 * finished sequence into the bots data asset. Playback picks a random stored sequence for the car
 * code, places the car at its recorded pose and returns inputs as the clock passes each timestamp.
 * During playback outside design mode it also fires bombs and rockets at the player on charge
 * timers with randomised extra delays.
 */
using System;
using System.Linq;
using NaughtyAttributes;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Bot controller
/// It contains Record function with RecordInput function.
/// It is used to record bot actions with simple design tool in story mode.
/// It records the steering input and the time at which it changes.
/// 
/// After setting the data it can play the recorded input back.
/// It lets the Bot simulate a multiplayer player's actions without lag.
/// Basically it plays like replay.
/// </summary>
public class BotController : MSingleton<BotController>
{

    public enum BotControllerMode
    {
        record,
        playback,
        none,
    }

    [InfoBox("Set this to true if you recording/testing bot")]
    public bool isDesignMode;

    public BotControllerMode currentMode;
    public BotsDataScriptable botsData;

    public float timer;

    public bool runTimer;
    public BotSequence currentSequence;

    private int currentIndex;

    /// <summary>
    /// The starting value is -2, which no steering value (-1, 0 or 1) can match, so the first
    /// RecordInput call always stores an entry.
    /// </summary>
    float lastInput = -2f;
    private float bombTimer;
    private float rocketTimer;

    private float rocketSpawnDistance=30f;
    private float bombSpawndistance = 12f;
    private float spawnInterval = 3f;
    /// <summary>
    /// Shared by bombs and rockets, so any launch holds back both weapons for spawnInterval
    /// seconds.
    /// </summary>
    private float spawnIntervalTimer;

    private float rocketFakeDelay=0;
    private float bombFakeDelay=0;

    #region PLAYBACK VS RECORD
    /// <summary>
    /// Dispatches on currentMode, so it does nothing when the mode is none.
    /// </summary>
    public void Stop()
    {
        if(currentMode==BotControllerMode.playback)
            StopPlayback();
        
        if(currentMode==BotControllerMode.record)
            StopRecording();
    }

    public void StartRecording(Transform car, string cartShortCode)
    {
        timer = 0;
        currentIndex = 0;
        lastInput = -2f;
        runTimer = true;
        currentSequence = new BotSequence();
        currentSequence.cartShortCode = cartShortCode;
        currentSequence.initialPosition = car.position;
        currentSequence.initialRotation = car.eulerAngles;
    }

    private Transform playerTransform;
    private Transform botTransform;

    public void StartPlayback(Transform car, string carShortCode)
    {
        if (!isDesignMode)
        {
            // The player and opponent transforms feed the distance check for weapon launches.
            // Design mode leaves them unset, and FixedUpdate skips weapons in that mode anyway.
            if (GameplayCore.Instance.OpponentGameplayModel.Car)
                botTransform = GameplayCore.Instance.OpponentGameplayModel.Car.transform;

            if (GameplayCore.Instance.PlayerGameplayModel.Car)
                playerTransform = GameplayCore.Instance.PlayerGameplayModel.Car.transform;
        }

        rocketFakeDelay = GetFakeDelay();
        bombFakeDelay = GetFakeDelay();

        timer = 0;
        currentIndex = 0;
        bombTimer = 0f;
        rocketTimer = 0f;
        runTimer = true;
        currentSequence = GetSequence(carShortCode);
        // Moves the car to the recorded start pose so the replayed steering follows the same path
        // as when it was recorded.
        car.position = currentSequence.initialPosition;
        car.eulerAngles = currentSequence.initialRotation;
    }

    public void StopPlayback()
    {
        runTimer = false;
    }

    public void StopRecording()
    {
        botsData.botData.Add(currentSequence);
        runTimer = false;
        Debug.LogWarning("BOT DATA SAVED FOR: " + currentSequence.cartShortCode +"DON'T FORGET TO SAVE PROJECT IN ORDER TO RETAIN CHANGES");
    }
    #endregion

    /// <summary>
    /// The cast to int assumes whole steering values. Timestamps are in seconds since
    /// StartRecording.
    /// </summary>
    public void RecordInput(float input,Vector3 pos)
    {
        if (input != lastInput)
        {
            currentSequence.input.Add((int) input);
            currentSequence.timeStamps.Add(timer);
            lastInput = input;
        }
    }

    public float GetInput()
    {
        if (!runTimer)
            return 0;

        // When no next timestamp exists, playback stops and returns 0, so steering goes neutral
        // after the last entry has been reached.
        if (currentSequence.timeStamps.Count <= currentIndex + 1)
        {
            StopPlayback();
            return 0;
        }

        // Advances at most one entry per call. For timeStamps [0, 1.2, 3.0] with inputs [0, 1,
        // -1], the method returns 0 until the timer reaches 1.2, then 1, then -1 from 3.0, then 0
        // on the following call.
        if (currentSequence.timeStamps[currentIndex + 1] <= timer)
        {
            currentIndex++;
        }

        return currentSequence.input[currentIndex];
    }

    private void FixedUpdate()
    {
        if (runTimer)
        {
            // The clock advances in fixed physics steps, so the timestamps in recording and
            // playback share the same timing basis.
            timer += Time.fixedDeltaTime;

            if (currentMode == BotControllerMode.playback && !isDesignMode)
            {
                bombTimer += Time.fixedDeltaTime;
                rocketTimer += Time.fixedDeltaTime;
                spawnIntervalTimer += Time.fixedDeltaTime;

                // The default of 10000 is beyond both launch ranges, so no weapon fires unless
                // both transforms exist.
                float distance = 10000;

                if(playerTransform&&botTransform)
                    distance = Vector3.Distance(botTransform.position, playerTransform.position);

                // A bomb fires only when all three hold: it has charged for the balance time plus
                // a random 2.5–5 s, the player is within 12 units, and at least 3 s have passed
                // since the last launch.
                if(bombTimer>GameData.Instance.settings.gameBalance.bombChargingTime+bombFakeDelay && distance<bombSpawndistance&&spawnIntervalTimer>spawnInterval)
                {
                    bombTimer = 0;
                    spawnIntervalTimer = 0f;
                    bombFakeDelay = GetFakeDelay();
                    GameplayCore.Instance.OpponentGameplayModel.ThrowBomb();
                }

                // Because the bomb check runs first and resets spawnIntervalTimer, a rocket can
                // never launch in the same step as a bomb.
                if (rocketTimer > GameData.Instance.settings.gameBalance.rocketChargingTime + rocketFakeDelay && distance < rocketSpawnDistance && spawnIntervalTimer > spawnInterval)
                {
                    rocketTimer = 0f;
                    spawnIntervalTimer = 0f;
                    rocketFakeDelay = GetFakeDelay();
                    GameplayCore.Instance.OpponentGameplayModel.LaunchRocket();
                }
            }
        }
    }

    public float GetTime()
    {
        // Rounds to two decimals; for example, 3.14159 becomes 314.159, then 314, then 3.14.
        return Mathf.Round(timer * 100) / 100;
    }
    
    private float GetFakeDelay()
    {
        return UnityEngine.Random.Range(2.5f, 5f);
    }

    
    private BotSequence GetSequence(string carShortCode)
    {
        // Several recordings may exist for one car code, and one is chosen at random so the
        // opponent does not repeat the same run every time.
        var sequences = botsData.botData.Where(x => x.cartShortCode.Equals(carShortCode)).ToList();

        if(sequences.Count==0)
            Debug.LogError("THERE IS NO BOT BEHAVIOURS RECORDED FOR CAR TYPE: "+carShortCode);
        
        var index = UnityEngine.Random.Range(0, sequences.Count);
        return sequences[index];
    }
}
