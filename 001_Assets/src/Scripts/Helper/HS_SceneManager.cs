/*
 * Tracks the active scene's name, sets up the HUD for each loaded scene, and loads scenes one at a
 * time through LoadScene. Awake records the starting scene and subscribes a handler to
 * SceneManager.sceneLoaded. That handler updates CurrentScene and, per scene name, decides whether
 * the fade screen is dismissed and whether pausing is allowed. LoadScene starts a coroutine that
 * frees memory, loads asynchronously, dismisses the fade screen and raises OnSceneChanged, while
 * IsLoading turns away further requests.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DrabeLia.Core;

public class HS_SceneManager : MonoSingleton<HS_SceneManager>
{
    public string CurrentScene { get; private set; }
    public event Action<string> OnSceneChanged;
    private AsyncOperation _LoadingOperation;
    public bool IsLoading { get; private set; }

    void Awake()
    {
        CurrentScene = SceneManager.GetActiveScene().name;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            CurrentScene = scene.name;
            // Unlisted names take the default branch: fade dismissed, pausing allowed. The logo,
            // main menu and 5a_MemoryBankRepaired cases leave the fade screen as it is.
            switch (scene.name)
            {
                case "0_SeldavikLogo":
                    StartCoroutine(WI_HUD.Instance.SplashScreen.Initialize());
                    WI_HUD.Instance.CanPause = false;
                    break;
                case "1_MainMenu":
                    StartCoroutine(WI_HUD.Instance.ShowMainMenu("MAIN_ELEMENTS"));
                    WI_HUD.Instance.CanPause = false;
                    break;
                case "2_SaveInfoScreen":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = false;
                    break;
                case "4_ChapterScreen":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = false;
                    break;
                case "5_TedsRoom":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = true;
                    break;
                case "5_ControlMainStory2":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = true;
                    break;
                case "5_ControlRoomHub":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = true;
                    break;
                case "7_NewDayTransition":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = false;
                    break;
                case "8_Credits":
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = false;
                    break;
                case "5a_MemoryBankRepaired":
                    WI_HUD.Instance.CanPause = false;
                    break;
                default:
                    WI_HUD.Instance.DisableFadeScreen();
                    WI_HUD.Instance.CanPause = true;
                    break;

            }
        };
        
    }

    public void LoadScene(string sceneName)
    {
        // A request made during a load is logged and dropped, not queued.
        if (IsLoading) { Debug.LogError("[HS_SceneManager] Already loading: " + sceneName); return; }
        StartCoroutine(LoadSceneInternal(sceneName));
    }

    IEnumerator LoadSceneInternal(string sceneName)
    {
        IsLoading = true;
        // WaitForSeconds below runs on scaled time, so a paused game at timeScale 0 would never
        // get past it.
        Time.timeScale = 1f;
        yield return null;
        Resources.UnloadUnusedAssets();
        GC.Collect();
        yield return new WaitForSeconds(0.5f);
        _LoadingOperation = SceneManager.LoadSceneAsync(sceneName);
        // LoadSceneAsync returns null when the scene cannot be loaded, for example a name missing
        // from the build settings; clearing IsLoading lets later requests through.
        if (null == _LoadingOperation) { IsLoading = false; yield break; }
        _LoadingOperation.allowSceneActivation = false;
        // With activation held back, Unity stops progress at 0.9 once loading is done, and this
        // loop waits for that point.
        while (_LoadingOperation.progress < 0.9f) { yield return null; }
        _LoadingOperation.allowSceneActivation = true;
        yield return _LoadingOperation;
        _LoadingOperation = null;
        IsLoading = false;
        // This runs after every load made here, so scenes whose sceneLoaded case skips
        // DisableFadeScreen still lose the fade when loaded through LoadScene.
        WI_HUD.Instance.DisableFadeScreen();
        OnSceneChanged.SafeInvoke(sceneName);
    }
}
