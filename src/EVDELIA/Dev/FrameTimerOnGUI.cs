/*
 * Draws an 80×40 black box in the top-right corner showing the timer's average frame time and
 * frame rate, one 20-pixel row each. Nothing is drawn until FrameTimer assigns stats.
 */
using UnityEngine;

namespace EVDELIA.Dev
{
    public class FrameTimerOnGUI : MonoBehaviour
    {
	    public const float MILLISECONDS_PER_SECOND = 1000f;

        Texture2D gui_tex;
        Rect rect_background;
        Rect rect_text;

        public FrameTimer stats;

        void OnEnable()
        {
            gui_tex = new Texture2D(1, 1);
            gui_tex.wrapMode = TextureWrapMode.Repeat;
            gui_tex.SetPixel(0, 0, Color.black);
            gui_tex.Apply();

            rect_background = new Rect(0, 0, 80, 40);
            rect_text = new Rect(0, 0, 80, 20);
        }

        void OnDisable()
        {
            Destroy(gui_tex);
        }

        void OnGUI()
        {
            if (stats == null)
                return;

            rect_background.x = Screen.width - 80;
            GUI.DrawTexture(rect_background, gui_tex);

            // Text starts 5 pixels inside the box's left edge.
            rect_text.x = Screen.width - 75;
            rect_text.y = 0;
            // An average of 0.0166 s shows as 16.60ms.
            GUI.Label(rect_text, (stats.cpuTime.Avg() * MILLISECONDS_PER_SECOND).ToString("f2") + "ms");

            rect_text.y = 20;
            GUI.Label(rect_text, stats.frameRate.ToString("f3") + "fps");
        }
    }
}
