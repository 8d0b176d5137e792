// Plays the engine host's part for each script: makes the objects that the scenes would
// hold, sets their inspector fields, answers the Java calls and runs frames, then prints what came of it.
using System;
using System.Text;
using EVDELIA;
using EVDELIA.Dev;
using EVDELIA.Interface;
using UnityEngine;
using UnityEngine.SceneManagement;
using API = EVDELIA.Interface.EvdeliaPlayerInterfaceAPI_DEV;

// The engine stub keeps its objects, Java answers, scene hooks and draw records in static state,
// so the run starts from a cleared engine, just as each test does.
Host.Reset();

Console.WriteLine("== Light wrap");
LightWrap lightWrap = new GameObject("Camera").AddComponent<LightWrap>();
lightWrap.lightWrapShader = Shader.Find("Hidden/LightWrap");
lightWrap.fastBlurShader = Shader.Find("Hidden/FastBlur");
// Apply needs no frame step: each blit is recorded in Graphics.draws at once, with its source,
// destination, material and pass, for the loop below to print.
lightWrap.Apply(new RenderTexture(1920, 1080, 0), new RenderTexture(1920, 1080, 0));
foreach (Graphics.Draw d in Graphics.draws)
    Console.WriteLine($"  blit {d.source.width}x{d.source.height} -> {d.destination.width}x{d.destination.height} material {d.material?.shader.name ?? "none"} pass {d.pass}");
// This counts the GetTemporary textures not yet handed back through ReleaseTemporary, and
// LightWrapTests expects none once Apply returns.
Console.WriteLine($"  temporaries held: {RenderTexture.held.Count}");

Console.WriteLine("== Resolution cap");
Application.platform = RuntimePlatform.Android;
Screen.SetResolution(1080, 2340, true);
// Both answers have to be registered before AddComponent, because the capping happens inside that
// call, which sends Awake and OnEnable, and the Java bridge stub throws for any class and member
// that nothing answers.
AndroidJavaObject.answers["com.unity3d.player.UnityPlayer.currentActivity"] = _ => new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
AndroidJavaObject.answers["com.unity3d.player.UnityPlayerActivity.getScreenDimensions"] = _ => new[] { 1080, 2340 };
new GameObject("Resolution").AddComponent<SetAndroidResolution>();
// For this size AndroidTests expects 720x1560: the shorter side 1080 becomes 720 and 2340 shrinks
// by the same 2/3.
Console.WriteLine($"  screen 1080x2340 capped to {Screen.width}x{Screen.height}");

Console.WriteLine("== Frame-time overlay");
new GameObject("FrameTimer").AddComponent<FrameTimer>();
// Each step clears GUI.drawn before OnGUI runs, so the loop below sees only the labels of the
// third frame.
for (int i = 0; i < 3; i++) Host.Step(0.02f);
foreach (var (rect, content) in GUI.drawn)
    if (content is string label) Console.WriteLine($"  label at ({rect.x}, {rect.y}): {label}");

Console.WriteLine("== Timing graphs and player statistics");
new GameObject("Camera").AddComponent<EvdeliaGraphs>();
// Each step runs two FixedUpdates, yet DevTests expects the tracked-frame count to rise by one per
// step, not by one per FixedUpdate.
for (int i = 0; i < 5; i++) Host.Step(0.016f, 2);
Console.WriteLine($"  tracked frames: {API.Statistics_GetTrackedFramesCount()} (5 frames, 2 FixedUpdates each)");
StringBuilder name = new StringBuilder(64);
// The index runs up from 0 until the name call returns false, and each true call leaves that
// value's name in the builder, limited to its capacity of 64.
for (int i = 0; API.Statistics_GetTrackedValueName(i, name, name.Capacity); i++)
    Console.WriteLine($"  {name}: {API.Statistics_Get(name.ToString(), API.STAT_CALLS)} call(s) a frame, avg {API.Statistics_Get(name.ToString(), API.STAT_AVG):f4} ms");

Console.WriteLine("== Actor clone");
EvdeliaActor source = new GameObject("Actor").AddComponent<EvdeliaActor>();
source.SetAsset(new EvdeliaAsset(EvdeliaConst.builtDataPathName + "/dancer"));
EvdeliaActorClone clone = new GameObject("Clone").AddComponent<EvdeliaActorClone>();
clone.SetSourceEvdeliaActor(source);
Console.WriteLine($"  clone plays {clone.GetPathToData()}");
source.SetAsset(new EvdeliaAsset(EvdeliaConst.builtDataPathName + "/runner"));
// ActorCloneTests also checks the new asset only after a frame step.
Host.Step(0.02f);
Console.WriteLine($"  source changed: clone plays {clone.GetPathToData()}");
// The stub destroys at once and sends OnDestroy within this call, and ActorCloneTests expects the
// clone's asset to be null straight after it.
UnityEngine.Object.Destroy(source);
Host.Step(0.02f);
Console.WriteLine($"  source destroyed: clone asset {(clone.GetAsset() == null ? "released" : "kept")}");

Console.WriteLine("== Scene preloader");
SceneLoader loader = null;
// Without this answer, SceneLoader's Java call would throw in the bridge stub.
AndroidJavaObject.answers["com.cydafen.tango.player.unity.SceneLoader.updateActiveScene"] = args =>
{
    Console.WriteLine($"  Java SceneLoader.updateActiveScene({args[0]})");
    return null;
};
// No scene is written, so this handler builds what each loaded scene holds: every load, direct or
// pending and later activated, gets a fresh SceneLoader, and loader is reassigned each time.
SceneManager.sceneLoaded += (scene, mode) =>
{
    Console.WriteLine($"  scene {scene.name} loaded");
    loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
};
// Single mode destroys every object made above before the handler runs, which leaves only the new
// SceneLoader.
SceneManager.LoadScene("SceneLoader", LoadSceneMode.Single);
// Start is sent in this first step, and that is when AndroidTests expects the Java call with the
// name SceneLoader.
Host.Step(0.02f);
loader.LoadRenderer();
// LoadRenderer leaves the active scene as it is, and the pending load takes effect at the start of
// this step.
Host.Step(0.02f);
Host.Step(0.02f);
loader.Reset();
Host.Step(0.02f);
Console.WriteLine($"  active scene: {SceneManager.GetActiveScene().name}");
