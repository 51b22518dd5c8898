using UnityEngine;

/// <summary>
/// Formats the level countdown and scales its font from the 800x480 design to the screen.
/// </summary>
public class TimerFormat
{
    /// <summary>
    /// Remaining seconds as minutes and seconds, e.g. 119 gives "1:59".
    /// </summary>
    public static string FormatTime(int seconds)
    {
        return (seconds / 60) + ":" + (seconds % 60).ToString("00");
    }

    /// <summary>
    /// Same scaling as GetWidth: 22 on a 1600-wide screen gives 44.
    /// </summary>
    public static int getFontSize(int value)
    {
        var per = (value * 100f) / 800;
        return UnityScript.Lang.UnityBuiltins.parseInt((Screen.width * per) / 100);
    }
}
