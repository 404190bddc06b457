using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (Advertisement.isSupported)
        {
            // The second argument enables test mode in development builds.
            Advertisement.Initialize(GameData.Instance.settings.gameSettings.GetIapUnityId(), GameData.IsDevelopment);
        }
    }
}
