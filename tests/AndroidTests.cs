/*
 * Checks the Android resolution cap and the scene preloader against the engine stub. The Java side
 * is played by answers that record each call, and the sceneLoaded handler plays the scene's
 * contents by building a SceneLoader on every load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AndroidTests : EngineTest
{
    /// <summary>
    /// Each row gives the screen size and then the capped size: the shorter side 1080 becomes 720
    /// and 720 becomes 540, while the longer side scales by the same factor, so 2340·2/3 = 1560 and
    /// 1280·3/4 = 960.
    /// </summary>
    [Theory]
    [InlineData(1080, 2340, 720, 1560)]
    [InlineData(2340, 1080, 1560, 720)]
    [InlineData(720, 1280, 540, 960)]
    public void AwakeCapsTheShorterSideAndKeepsTheAspectRatioOnAndroid(int width, int height, int cappedWidth, int cappedHeight)
    {
        Application.platform = RuntimePlatform.Android;
        Screen.SetResolution(width, height, true);
        // The activity is answered by an object of class Activity, so the dimensions call has to
        // be keyed under that name.
        AndroidJavaObject.answers["com.unity3d.player.UnityPlayer.currentActivity"] = _ => new AndroidJavaObject("Activity");
        AndroidJavaObject.answers["Activity.getScreenDimensions"] = _ => new[] { width, height };

        new GameObject("Resolution").AddComponent<SetAndroidResolution>();

        Assert.Equal((cappedWidth, cappedHeight), (Screen.width, Screen.height));
    }

    [Fact]
    public void OtherPlatformsKeepTheScreenSize()
    {
        Screen.SetResolution(2340, 1080, true);

        // Reset leaves the platform at its default, which is not Android, so the target is the
        // screen size unchanged.
        Resolution target = SetAndroidResolution.GetTargetResolution();

        Assert.Equal((2340, 1080), (target.width, target.height));
    }

    List<string> loads = new List<string>(), javaCalls = new List<string>();
    SceneLoader loader;

    void StartInScene(string scene)
    {
        AndroidJavaObject.answers["com.cydafen.tango.player.unity.SceneLoader.updateActiveScene"] = args => { javaCalls.Add((string)args[0]); return null; };
        SceneManager.sceneLoaded += (s, mode) =>
        {
            loads.Add(s.name);
            loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
        };
        SceneManager.LoadScene(scene, LoadSceneMode.Single);
        // Start is sent in this step, and the Java call is expected then.
        Host.Step(0.02f);
    }

    [Fact]
    public void LoadRendererActivatesThePreloadedRenderer()
    {
        StartInScene("SceneLoader");
        Assert.Equal(new[] { "SceneLoader" }, javaCalls);

        loader.LoadRenderer();
        // The load stays pending until the next step's ActivatePending, so the active scene has
        // not changed yet.
        Assert.Equal("SceneLoader", SceneManager.GetActiveScene().name);
        Host.Step(0.02f);

        Assert.Equal("CoreRenderer", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "SceneLoader", "CoreRenderer" }, loads);
    }

    [Fact]
    public void ResetLoadsTheSceneDirectlyWhenItIsNotThePreloadedOne()
    {
        StartInScene("SceneLoader");

        // The second load happens inside Reset itself, with no step between.
        loader.Reset();

        Assert.Equal(new[] { "SceneLoader", "SceneLoader" }, loads);
        Host.Step(0.02f);
        Assert.Equal("SceneLoader", SceneManager.GetActiveScene().name);
    }
}
