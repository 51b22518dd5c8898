// Stand-in for UnityScript's runtime (UnityScript.Lang), which ships with the Unity engine:
// only the parseInt that the scripts call.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>Drops the fraction, as UnityScript's parseInt does for a number.</summary>
        public static int parseInt(float value)
        {
            return (int)value;
        }
    }
}
