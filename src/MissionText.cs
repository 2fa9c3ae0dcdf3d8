/*
 * Serializable wrapper for one mission message string, editable in Unity.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionText
{
    public string msg;
}
