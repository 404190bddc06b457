// Stand-in for Unity's ad service (UnityEngine.Advertisements): shows no ads, logs how it was
// started.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// True: the game's target is a phone.
        /// </summary>
        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Advertisement initialized for game " + gameId + ", test mode: " + testMode);
        }
    }
}
