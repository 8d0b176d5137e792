using System.Runtime.InteropServices;

namespace EVDELIA.Interface
{
    public class EvdeliaPlayerInterfaceAPI
    {
        /// <summary>
        /// Starts a new tracked frame in the native library.
        /// </summary>
        [DllImport(EvdeliaPlayerInterfaceAPI_DEV.DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Interface_BeginFrame();

        /// <summary>
        /// Closes the frame that Interface_BeginFrame started.
        /// </summary>
        [DllImport(EvdeliaPlayerInterfaceAPI_DEV.DLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Interface_EndFrame();
    }
}
