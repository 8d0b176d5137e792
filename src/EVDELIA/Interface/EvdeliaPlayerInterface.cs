/*
 * Thin static wrappers over native calls, in two groups: frame bracketing goes through the main
 * API and named timing through the DEV API. Each method passes its arguments on unchanged and adds
 * no checks.
 */
namespace EVDELIA.Interface
{
    /// <summary>
    /// The player's calls into the native library.
    /// </summary>
    public static class EvdeliaPlayerInterface
    {
        public static void BeginFrame()
        {
            EvdeliaPlayerInterfaceAPI.Interface_BeginFrame();
        }

        public static void EndFrame()
        {
            EvdeliaPlayerInterfaceAPI.Interface_EndFrame();
        }

        public static void PushTimer(string id)
        {
            EvdeliaPlayerInterfaceAPI_DEV.Unity_PushTimer(id);
        }

        public static void PopTimer()
        {
            EvdeliaPlayerInterfaceAPI_DEV.Unity_PopTimer();
        }

        public static void RenderTimers(int drawFrameRate, int decodeFrameRate)
        {
            EvdeliaPlayerInterfaceAPI_DEV.Unity_RenderTimers(drawFrameRate, decodeFrameRate);
        }
    }
}
