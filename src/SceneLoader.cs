/*
 * Switches between two scenes by preloading whichever one is not active. Awake picks that target,
 * Start tells Android Java code which scene is active and starts an async load held back from
 * activating, and LoadScene either releases that load or loads the requested scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SceneLoader : MonoBehaviour {
  private const string _preloadScene = "SceneLoader";
  private const string _coreRenderer = "CoreRenderer";
  private string _activeScene;
  private string _targetScene;
  private AsyncOperation _sceneLoad;

  protected void Awake() {
    _activeScene = SceneManager.GetActiveScene().name;
    if (_activeScene == _preloadScene) {
      _targetScene = _coreRenderer;
    }
    else if (_activeScene == _coreRenderer){
      _targetScene = _preloadScene;
    }
  }

  protected void Start() {
    using (AndroidJavaClass androidClass = new AndroidJavaClass("com.cydafen.tango.player.unity.SceneLoader")) {
      androidClass.CallStatic("updateActiveScene",_activeScene);
    }
    StartCoroutine(PreloadScene());
  }

  protected IEnumerator PreloadScene() {
    _sceneLoad = SceneManager.LoadSceneAsync(_targetScene, LoadSceneMode.Single);
    // Holding activation keeps the loaded scene from replacing the current one until LoadScene
    // sets this flag.
    _sceneLoad.allowSceneActivation = false;
    yield return _sceneLoad;
  }

  public void Reset() {
    EVDELIA.Android.Log.d (_preloadScene, "Reset() called");
    LoadScene(_preloadScene);
  }

  public void LoadRenderer() {
    EVDELIA.Android.Log.d (_preloadScene, "LoadRenderer() called");
    LoadScene(_coreRenderer);
  }

  private void LoadScene(string sceneName) {
    EVDELIA.Android.Log.d (_preloadScene, "LoadScene(" + sceneName + ") called");

    // The held load is released only for the scene already preloading; any other name loads
    // synchronously, replacing the current scene.
    if (_targetScene == sceneName && _sceneLoad != null) {
      _sceneLoad.allowSceneActivation = true;
    }
    else {
      SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }

  }
}
