/*
 * Sends gameplay and purchase events to Unity Analytics through one lazily created persistent
 * singleton. Each public method packs its arguments into a key/value dictionary under a fixed
 * event name and hands it to the static CustomEvent. CustomEvent submits to Unity Analytics only
 * outside debug builds, but it logs the event locally in every build.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour {

    private static AnalyticsManager instance;

    public static AnalyticsManager Instance
    {
        get
        {
            // The component is created on first access: an existing one in the scene is reused,
            // otherwise a new GameObject is built to host it.
            if (instance == null)
            {
                var existing = FindObjectOfType<AnalyticsManager>();
                if (existing != null)
                {
                    instance = existing;
                }
                else
                {
                    GameObject obj = new GameObject("AnalyticsManager");
                    instance = obj.AddComponent<AnalyticsManager>();
                    // Only an instance created here goes through Init, so only it is marked to
                    // survive scene loads.
                    instance.Init();
                }
            }

            return instance;
        }
    }

    void Init()
    {
        DontDestroyOnLoad(this);
    }

    public void SingleplayerStart(string car_id, string map_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "car_id", car_id },
            { "map_id", map_id },
        };

        CustomEvent("singleplayer_start", dic);
    }

    public void SingleplayerFinish(string map_id, int duration, int coins, int zombie_killed, int revived_amount)
    {
        var dic = new Dictionary<string, object>()
        {
            { "map_id", map_id },
            { "duration", duration },
            { "coins", coins },
            { "zombie_killed", zombie_killed },
            { "revived_amount", revived_amount },
        };

        CustomEvent("singleplayer_finish", dic);
    }

    /// <summary>
    /// Sends an event with no parameters. CustomEvent still accepts the empty dictionary and logs
    /// just the event name.
    /// </summary>
    public void MultiplayerJoinLobby()
    {
        var dic = new Dictionary<string, object>()
        {
        };

        CustomEvent("multiplayer_join_lobby", dic);
    }

    public void MultiplayerStart(string player_car_id, string opponent_car_id, string map_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "player_car_id", player_car_id },
            { "opponent_car_id", opponent_car_id },
            { "map_id", map_id },
        };

        CustomEvent("multiplayer_start", dic);
    }

    public void MultiplayerFinish(string player_car_id, string opponent_car_id, string map_id, int player_score, int opponent_score)
    {
        var dic = new Dictionary<string, object>()
        {
            { "player_car_id", player_car_id },
            { "opponent_car_id", opponent_car_id },
            { "map_id", map_id },
            { "player_score", player_score },
            { "opponent_score", opponent_score },
        };

        CustomEvent("multiplayer_finish", dic);
    }

    public void ClickBuyCar(string car_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "car_id", car_id },
        };

        CustomEvent("click_buy_car", dic);
    }

    public void BoughtCar(string car_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "car_id", car_id },
        };

        CustomEvent("bought_car", dic);
    }


    public void PhotonConnectionError(string errorId)
    {
        var dic = new Dictionary<string, object>()
        {
            { "errorId", errorId },
        };
        CustomEvent("photon_error", dic);
    }

    public void SelectedCar(string car_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "car_id", car_id },
        };

        CustomEvent("selected_car", dic);
    }

    public void ClickBuyMap(string map_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "map_id", map_id },
        };

        CustomEvent("click_buy_map", dic);
    }

    public void BoughtMap(string map_id)
    {
        var dic = new Dictionary<string, object>()
        {
            { "map_id", map_id },
        };

        CustomEvent("bought_map", dic);
    }

    /// <summary>
    /// These are the intended values for the way argument of Revive, so reports can tell paid
    /// revives from ad revives.
    /// </summary>
    public static string reviveByIap = "iap";
    public static string reviveByAds = "ads";

    public void Revive(string map_id, string way, bool is_success)
    {
        var dic = new Dictionary<string, object>()
        {
            { "map_id", map_id },
            { "way", way },
            { "is_success", is_success },
           
        };

        CustomEvent("revive", dic);
    }

    /// <summary>
    /// The coin amount arrives as a string, so it is reported as text rather than as a number like
    /// the coins field of SingleplayerFinish.
    /// </summary>
    public void BoughtCoins(string coins)
    {
        var dic = new Dictionary<string, object>()
        {
            { "coins", coins },
        };

        CustomEvent("bought_coins", dic);
    }

    /// <summary>
    /// Static, so it can be called without going through Instance. A null dictionary is replaced
    /// with an empty one, so both the submit and the log loop stay valid.
    /// </summary>
    public static void CustomEvent(string eventName, Dictionary<string, object> eventDic)
    {
        if (eventDic == null)
            eventDic = new Dictionary<string, object>();

        // Debug builds skip the real submission, so test sessions do not reach the analytics
        // backend. The returned result is logged for release builds only.
        if (!Debug.isDebugBuild)
        {
            var res = Analytics.CustomEvent(eventName, eventDic);
            
            Debug.Log("Analityc result: " + res);
        }

        string eventInfo = string.Empty;

        // Each pair becomes one "key: value" line; for example, car_id "a1" with map_id "m2"
        // yields "car_id: a1\nmap_id: m2\n".
        foreach (var d in eventDic)
        {
            eventInfo = eventInfo + d.Key + ": " + d.Value + "\n";
        }
        Debug.Log ( ":Analytic info, " + " Event name : " + eventName + "\n" + " CustomEvent : " + eventInfo);
    }
}
