/*
 * Declares cdecl P/Invoke entry points into the native EVDELIAPlayerInterface library: statistics
 * queries over named tracked values and a window of tracked frames, plus a push/pop timer stack
 * and timer rendering. Statistics_Get takes one of the STAT_ constants to pick which figure is
 * returned for a value, and timers are pushed and popped in matched pairs, as the graph component
 * does around RenderTimers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

namespace EVDELIA.Interface
{
    public class EvdeliaPlayerInterfaceAPI_DEV : MonoBehaviour
    {
        public const string DLLName = "EVDELIAPlayerInterface";

        /// <summary>
        /// Values for the stat argument of Statistics_Get; they are passed through as plain
        /// integers.
        /// </summary>
        public const int STAT_MAX = 0;
        public const int STAT_MIN = 1;
        public const int STAT_AVG = 2;
        public const int STAT_CALLS = 3;
        public const int STAT_CUR = 4;

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Statistics_GetTrackedValueCount();

        /// <summary>
        /// The caller allocates the StringBuilder, and size tells the native side how large that
        /// buffer is, so pass its capacity.
        /// </summary>
        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Statistics_GetTrackedValueName(Int32 idx, StringBuilder name, Int32 size);

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Statistics_GetMaxTrackedFrames();

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Statistics_SetMaxTrackedFrames(Int32 max);

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Statistics_GetTrackedFramesCount();

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern float Statistics_Get(string valueName, Int32 stat);

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Unity_PushTimer(string id);

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Unity_PopTimer();

        [DllImport(DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Unity_RenderTimers(Int32 drawFrameRate, Int32 decodeFrameRate);
    }
}
