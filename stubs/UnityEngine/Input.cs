// Stand-in for Unity's engine (UnityEngine): the keyboard, held by the host frame by frame, and
// the console log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        RightArrow,
        D,
        LeftArrow,
        A,
        Alpha1,
        Alpha2,
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>
        /// Called by the host before each frame with the keys held in it.
        /// </summary>
        public static void HoldKeys(params KeyCode[] keys)
        {
            pressed = new HashSet<KeyCode>(keys);
            pressed.ExceptWith(held);
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        /// <summary>
        /// A digit names its key on the top row: "1" is Alpha1.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(Enum.Parse<KeyCode>(char.IsDigit(name[0]) ? "Alpha" + name : name, true));
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Set by the host; false, as in a release build of the game, unless it says otherwise.
        /// </summary>
        public static bool isDebugBuild;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
