/*
 * Measures frame time by feeding each frame's unscaled delta time into a Statistic. While drawGUI
 * is set, it keeps a hidden FrameTimerOnGUI overlay on the same GameObject and points it back at
 * this timer. The overlay is destroyed when drawGUI is cleared or when this component is
 * destroyed.
 */
using UnityEngine;

namespace EVDELIA.Dev
{
    public class FrameTimer : MonoBehaviour
    {
        public Statistic cpuTime = new Statistic();

        private FrameTimerOnGUI frameTimerOnGUI = null;
        private string uniform_frameTimerOnGUI;

        public bool drawGUI = true;

        public float frameRate
        {
            // Reciprocal of the average frame seconds: an average of 0.02 s gives 50 fps.
            get { return 1f / cpuTime.Avg(); }
        }

        private void OnEnable()
        {
            uniform_frameTimerOnGUI = typeof(FrameTimerOnGUI).ToString();
        }

        private void Update()
        {
            cpuTime.Accumulate(Time.unscaledDeltaTime);

            // Picks up an overlay already on the object, so one is reused rather than a second
            // added.
            if (GetComponent(uniform_frameTimerOnGUI) != null)
                frameTimerOnGUI = GetComponent<FrameTimerOnGUI>();
        
            if (drawGUI)
            {
                if (frameTimerOnGUI == null)
                {
                    frameTimerOnGUI = gameObject.AddComponent<FrameTimerOnGUI>();
                    // The added overlay is hidden from the inspector and is not saved with the
                    // scene.
                    frameTimerOnGUI.hideFlags = HideFlags.HideAndDontSave;
                }

                frameTimerOnGUI.stats = this;
            }
            else if (frameTimerOnGUI != null)
            {
                Destroy(frameTimerOnGUI);
            }
        }

        private void OnDestroy()
        {
            if(frameTimerOnGUI != null)
                Destroy(frameTimerOnGUI);
        }
    }
}
