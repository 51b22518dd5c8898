using System;
using UnityEngine;

/// <summary>
/// Pause state; the creatures read p when they start.
/// </summary>
[System.Serializable]
public class pauseGame : MonoBehaviour
{
    [NonSerialized]
    public static bool p;
}
