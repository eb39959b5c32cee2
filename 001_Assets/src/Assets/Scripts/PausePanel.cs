/*
 * Runs the pause menu panel. Activate shows the menu elements and stores the frame it opened on.
 * Cancel or Pause input, or a UI cancel event, resumes play; Exit saves and returns to the main
 * menu scene. Resuming hides the pause menu through the HUD and restarts playback on the video
 * manager when one exists. The highlight methods only fire triggers on the menu elements'
 * animator.
 */
using DrabeLia.Core;
using DrabeLia.UI;
using DrabeLia.Video;
using UnityEngine;
using UnityEngine.EventSystems;

public class PausePanel : BasePanel
{
    #region Public Variables
    public GameObject MenuElements;
    #endregion

    #region private Variables
    private int _PauseMenuHiddenFrame = -1;

    private int _FrameCountPaused;

    private Animator _PauseButtonAni;
    #endregion

    #region Unity Methods
    protected override void Awake()
    {
        base.Awake();
        _PauseButtonAni = MenuElements.GetComponent<Animator>();
    }
    private void Update()
    {
        // Both buttons lead to the same resume as the UI cancel event handled in OnCancel.
        if (HS_InputSystem.Cancel.WasPressed || HS_InputSystem.Pause.WasPressed)
        {
            ResumeGame();
        }

    }
    #endregion

    #region Public Methods
    public override void Activate()
    {
        base.Activate();
        if (MenuElements)
        {
            MenuElements.SetActive(true);
        }
        _FrameCountPaused = Time.frameCount;
    }

    public override void OnCancel(BaseEventData eventData)
    {
        ResumeGame();
    }

    public void Options()
    {
        WI_HUD.Instance.PauseText.SetActive(false);
        Manager.ShowPanel("Options");
    }

    public void ResumeGame()
    {
        WI_HUD.Instance.HidePauseMenu();

        //Start video time again.
        if (VideoManager.Instance)
        {
            VideoManager.Instance.Play();
        }
    }

    public void ExitGame()
    {
        // Time.timeScale is global and stays set across scene loads, so it is reset to normal
        // before saving and loading the main menu.
        Time.timeScale = 1;

        SaveLoad.saveload.Save();
        WI_HUD.Instance.HidePauseMenu();
        WI_HUD.Instance.StopSubtitles();
        MonoSingleton<HS_SceneManager>.Instance.LoadScene("1_MainMenu");
    }

    public void HighlightContinue()
    {
        _PauseButtonAni.SetTrigger("Continue");
    }

    public void HighlightOptions()
    {
        _PauseButtonAni.SetTrigger("Options");
    }

    public void HighlightExit()
    {
        // The Exit option uses the animator trigger named "Save", since exiting also saves.
        _PauseButtonAni.SetTrigger("Save");
    }
    #endregion
}
