/*
 * Brackets each frame for the native player interface's timers: the first FixedUpdate of a frame
 * calls BeginFrame, a coroutine calls EndFrame after rendering completes, and OnPostRender times
 * graph drawing under "Graph".
 */
using System.Collections;
using UnityEngine;

namespace EVDELIA.Dev
{
    public class EvdeliaGraphs : MonoBehaviour
    {
        private bool frameActive;
        public int drawFrameRate = 60;
        public int decodeFrameRate = 30;

        void Start()
        {
            StartCoroutine(StartEndFrame());
        }

        void FixedUpdate()
        {
            // FixedUpdate can run several times in one frame, so the flag limits BeginFrame to one
            // call until the coroutine's EndFrame clears it.
            if (!frameActive)
            {
                frameActive = true;
                Interface.EvdeliaPlayerInterface.BeginFrame();
            }
        }

        IEnumerator StartEndFrame()
        {
            while (true)
            {
                yield return new WaitForEndOfFrame();
                Interface.EvdeliaPlayerInterface.EndFrame();
                frameActive = false;
            }
        }

        public void OnPostRender()
        {
            Interface.EvdeliaPlayerInterface.PushTimer("Graph");
            Interface.EvdeliaPlayerInterface.RenderTimers(drawFrameRate, decodeFrameRate);
            Interface.EvdeliaPlayerInterface.PopTimer();
        }
    }
}
