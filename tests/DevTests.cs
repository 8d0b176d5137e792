/*
 * Checks the frame-time overlay and the timing graphs through what they leave behind: the labels
 * in GUI.drawn, whether the overlay component is on the object, and the native statistics read
 * through the DEV API.
 */
using System.Linq;
using System.Text;
using EVDELIA.Dev;
using UnityEngine;
using Xunit;
using API = EVDELIA.Interface.EvdeliaPlayerInterfaceAPI_DEV;

public class DevTests : EngineTest
{
    [Fact]
    public void OverlayShowsTheAverageFrameTimeAndRate()
    {
        new GameObject("FrameTimer").AddComponent<FrameTimer>();

        for (int i = 0; i < 3; i++) Host.Step(0.02f);

        var labels = GUI.drawn.Where(d => d.content is string).ToList();
        // Three 0.02 s frames average 20 ms, shown with two decimals, and 1/0.02 gives 50 fps,
        // shown with three; every label's x sits 75 in from the screen's right edge.
        Assert.Equal(new object[] { "20.00ms", "50.000fps" }, labels.Select(d => d.content));
        Assert.All(labels, d => Assert.Equal(Screen.width - 75, d.rect.x));
    }

    [Fact]
    public void TurningDrawGUIOffRemovesTheOverlayAndOnBringsItBack()
    {
        FrameTimer timer = new GameObject("FrameTimer").AddComponent<FrameTimer>();
        Host.Step(0.02f);
        // The overlay is a separate component on the timer's object, and it is looked for after
        // the first frame.
        FrameTimerOnGUI overlay = timer.GetComponent<FrameTimerOnGUI>();
        Assert.NotNull(overlay);

        timer.drawGUI = false;
        // Two steps run before the check that the overlay is gone and that the last frame drew
        // nothing.
        Host.Step(0.02f);
        Host.Step(0.02f);
        Assert.Null(timer.GetComponent<FrameTimerOnGUI>());
        Assert.Empty(GUI.drawn);

        timer.drawGUI = true;
        Host.Step(0.02f);
        // Turning drawGUI on again adds a new overlay component rather than bringing back the old
        // one.
        Assert.NotSame(overlay, timer.GetComponent<FrameTimerOnGUI>());
        Assert.NotNull(timer.GetComponent<FrameTimerOnGUI>());
    }

    [Fact]
    public void GraphsBeginOneTrackedFramePerRenderedFrameAndTimeTheGraph()
    {
        new GameObject("Camera").AddComponent<EvdeliaGraphs>();
        int before = API.Statistics_GetTrackedFramesCount();

        // Each step runs two FixedUpdates, yet the count has to rise by exactly 3, one for each
        // rendered frame.
        for (int i = 0; i < 3; i++) Host.Step(0.016f, 2);

        Assert.Equal(before + 3, API.Statistics_GetTrackedFramesCount());
        Assert.Equal(1f, API.Statistics_Get("Graph", API.STAT_CALLS));
    }

    [Fact]
    public void StatisticsListTheGraphTimerWithItsCallsAndAverage()
    {
        new GameObject("Camera").AddComponent<EvdeliaGraphs>();
        Host.Step(0.016f);

        StringBuilder name = new StringBuilder(64);
        // A name that cannot be read becomes null, which simply fails to match.
        var names = Enumerable.Range(0, API.Statistics_GetTrackedValueCount())
            .Select(i => API.Statistics_GetTrackedValueName(i, name, name.Capacity) ? name.ToString() : null);
        Assert.Contains("Graph", names);
        Assert.Equal(1f, API.Statistics_Get("Graph", API.STAT_CALLS));
        float avg = API.Statistics_Get("Graph", API.STAT_AVG);
        // The average has to be above zero and no greater than the maximum.
        Assert.InRange(avg, float.Epsilon, API.Statistics_Get("Graph", API.STAT_MAX));
    }
}
