/*
 * Holds one serializable string field, FB, that Unity can save and edit.
 */
using UnityEngine;

[System.Serializable]
public class ExternalIds
{
    public string FB;
}
