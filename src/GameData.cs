using UnityEngine;

public class GameData : MSingleton<GameData>
{
    public GameDataSettings settings = new GameDataSettings();

    /// <summary>
    /// True in a development build.
    /// </summary>
    public static bool IsDevelopment
    {
        get { return Debug.isDebugBuild; }
    }
}

[System.Serializable]
public class GameDataSettings
{
    public GameSettings gameSettings = new GameSettings();
    public GameBalance gameBalance = new GameBalance();
}

[System.Serializable]
public class GameSettings
{
    /// <summary>
    /// The game's id on Unity's services.
    /// </summary>
    public string iapUnityId;

    public string GetIapUnityId()
    {
        return iapUnityId;
    }
}

[System.Serializable]
public class GameBalance
{
    /// <summary>
    /// Seconds before a weapon can fire again.
    /// </summary>
    public float bombChargingTime;
    public float rocketChargingTime;
}
