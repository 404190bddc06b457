// The engine's part: makes the scene's objects and runs their frames. It records the opponent as
// a bot from standard input, one line a step, "SECONDS KEY..." (for example "1.5 RightArrow", or
// "0.5" for no key), then plays that recording back.
using System;
using System.Globalization;
using System.Linq;
using MUI;
using UnityEngine;

public static class Program
{
    private const string PlayerCar = "sedan";
    private const string OpponentCar = "jeep";

    private static GameObject[] scene;
    private static IinputSource opponentInput;

    public static void Main()
    {
        // Awake has already run inside AddComponent, but Start is sent only later, so these
        // settings count for code that reads them from Start on.
        var gameData = new GameObject("GameData").AddComponent<GameData>();
        gameData.settings.gameSettings.iapUnityId = "1234567";
        gameData.settings.gameBalance.bombChargingTime = 1f;
        gameData.settings.gameBalance.rocketChargingTime = 2f;

        var core = new GameObject("GameplayCore").AddComponent<GameplayCore>();
        core.PlayerGameplayModel.Car = new GameObject("PlayerCar");
        core.OpponentGameplayModel.Car = new GameObject("OpponentCar");
        // The player car stays at the origin, so the opponent starts sqrt(4² + 6²), about 7.21
        // units, from it.
        core.OpponentGameplayModel.Car.transform.position = new Vector3(4, 0, 6);
        var opponent = core.OpponentGameplayModel.Car.transform;

        var bots = new GameObject("BotController").AddComponent<BotController>();
        bots.botsData = ScriptableObject.CreateInstance<BotsDataScriptable>();
        bots.botsData.MapID = "desert";
        opponentInput = opponent.gameObject.AddComponent<BotInput>();

        var shake = new GameObject("Camera").AddComponent<CameraShake>();
        shake.settings.Add(new ShakeSetings { type = ShakeType.OnKilled, shake_decay = 0.02f, baseShake_intensity = 0.2f });
        shake.settings.Add(new ShakeSetings { type = ShakeType.SmallShake, shake_decay = 0.01f, baseShake_intensity = 0.05f });

        var menu = new GameObject("Menu");
        menu.AddComponent<Animator>();
        var transition = menu.AddComponent<MTransition>();
        var backButton = new GameObject("BackButtonController").AddComponent<BackButtonController>();
        // Pushes Hide as the back button's action; UiTests expects Escape to run the last action
        // pushed.
        backButton.SetBackButtonAction(transition.Hide);

        var ads = new GameObject("AdsManager");
        ads.AddComponent<AdsManager>();

        scene = new[] { gameData.gameObject, core.gameObject, bots.gameObject, opponent.gameObject, shake.gameObject, menu, backButton.gameObject, ads };
        // Start is sent only after every component's Awake has run, so a Start can find the other
        // singletons.
        foreach (var gameObject in scene)
            gameObject.SendMessage("Start");
        transition.Show();

        bots.isDesignMode = true;
        bots.currentMode = BotController.BotControllerMode.record;
        // BotTests expects the car's pose at this call to be stored as the recorded sequence's
        // start pose.
        bots.StartRecording(opponent, OpponentCar);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words, and a blank line gives no words at all and is
            // skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // Key names must match KeyCode exactly, case included; an unknown name makes
            // Enum.Parse throw and ends the run.
            var keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
            // Seconds are parsed with a dot in any locale and become whole fixed steps: 1.5 / 0.02
            // gives 75 frames, while a time under half a step, such as 0.009, rounds to 0 and that
            // line's keys are never held.
            int frames = (int)Math.Round(float.Parse(words[0], CultureInfo.InvariantCulture) / Time.fixedDeltaTime);
            for (int i = 0; i < frames; i++)
            {
                // The same keys are held again each frame, so only the step's first frame sees a
                // newly held key as pressed.
                Input.HoldKeys(keys);
                RunFrame();
            }
        }
        bots.Stop();

        bots.isDesignMode = false;
        bots.currentMode = BotController.BotControllerMode.playback;
        AnalyticsManager.Instance.MultiplayerStart(PlayerCar, OpponentCar, bots.botsData.MapID);
        bots.StartPlayback(opponent, OpponentCar);
        Input.HoldKeys();
        // NaN differs from every value, itself included, so the first frame always prints.
        float lastInput = float.NaN;
        while (bots.runTimer)
        {
            float input = RunFrame();
            if (input != lastInput)
                Console.WriteLine(bots.GetTime().ToString("0.00", CultureInfo.InvariantCulture) + " s: bot input " + input);
            lastInput = input;
        }
    }

    /// <summary>
    /// Sends the frame to every object, then reads the bot's input as its car would.
    /// </summary>
    private static float RunFrame()
    {
        // Each object gets Update and then FixedUpdate before the next object gets either, so the
        // order within a frame follows the scene array.
        foreach (var gameObject in scene)
        {
            gameObject.SendMessage("Update");
            gameObject.SendMessage("FixedUpdate");
        }
        return opponentInput.GetInput();
    }
}
