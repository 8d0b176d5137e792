using UnityEngine;
using UnityEngine.UI;

// This attempts to cap the dimensions to 720p without changing the aspect ratio.
// The end result is that the aspect ratio stays the same, but the rendered resolution is only a fraction of the total screen resolution.
public class SetAndroidResolution : MonoBehaviour
{
    void Awake()
    {
        Resolution target = GetTargetResolution();
        Debug.Log("UNITY RESOLUTION: " + target);
        Screen.SetResolution(target.width, target.height, false);
    }

    static int RESOLUTION
    {
        get
        {
            Vector2 screenDimension = GetScreenDimensions();
            float minDimension = Mathf.Min(screenDimension.x, screenDimension.y);
            // Three quarters of the shorter side, capped at 720. A 1080x2340 screen gives 810,
            // which is capped to 720. Each read queries the screen dimensions again.
            int resolution = (int) (minDimension*0.75f);
            if (resolution > 720)
            {
                resolution = 720;
            }

            return resolution;
        }
    }

    public static Resolution GetTargetResolution()
    {
        int x;
        int y;
        if (Application.platform == RuntimePlatform.Android)
        {
            // The design resolution (or resolution we want for optimal performance) could be anything.
            // Apply it to the minimum dimension, and apply a compensating multiplier to the larger dimension
            // that maintains the aspect ratio.
            Vector2 d = GetScreenDimensions();
            if (d.x < d.y)
            {
                // The longer side gets the same scale to keep the aspect ratio: 720 * 2340 / 1080
                // = 1560.
                d.y = RESOLUTION * (d.y / d.x);
                d.x = RESOLUTION;
            }
            else
            {
                d.x = RESOLUTION * (d.x / d.y);
                d.y = RESOLUTION;
            }

            x = (int) d.x;
            y = (int) d.y;
        }
        else
        {
            // Other platforms keep the current size, so Awake reapplies the same size.
            x = Screen.width;
            y = Screen.height;
        }
        return new Resolution() {height = y, width = x };
    }

    private static Vector2 GetScreenDimensions()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The activity method is expected to return width at index 0 and height at index 1.
            int[] dimensions = EVDELIA.Android.AndroidUtils.GetCurrentActivity().Call<int[]>("getScreenDimensions");
            return new Vector2(dimensions[0], dimensions[1]);
        }
        else
        {
            return new Vector2(Screen.width, Screen.height);
        }
    }
}
