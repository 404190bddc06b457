/*
 * Stores recorded bot steering sequences as an editable asset, each sequence tagged with a car
 * code and a starting pose.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BotData", menuName = "Bots/Bot Data",order =1)]
public class BotsDataScriptable : ScriptableObject
{
    public string MapID;
    public List<BotSequence> botData = new List<BotSequence>();
}


[System.Serializable]
public class BotSequence
{
    public string cartShortCode;
    public Vector3 initialPosition;
    public Vector3 initialRotation;
    /// <summary>
    /// These two lists run in parallel: timeStamps[i] is when steering input[i] began.
    /// </summary>
    public List<float> timeStamps = new List<float>();
    public List<int> input = new List<int>();
}
