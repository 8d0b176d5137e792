using UnityEngine;

namespace EVDELIA.Android
{
    public static class Log
    {
        /// <summary>
        /// Writes a debug line with its tag to the engine's log.
        /// </summary>
        public static void d(string tag, string message)
        {
            Debug.Log(tag + ": " + message);
        }
    }
}
