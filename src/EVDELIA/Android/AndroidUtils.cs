using UnityEngine;

namespace EVDELIA.Android
{
    public static class AndroidUtils
    {
        /// <summary>
        /// The player's current activity, which the engine's player class holds in a static field.
        /// </summary>
        public static AndroidJavaObject GetCurrentActivity()
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
