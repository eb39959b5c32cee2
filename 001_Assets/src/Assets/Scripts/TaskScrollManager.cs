/*
 * While the task screen is active, each frame reads the look axes. LookY above 0.5 or LookX below
 * -0.5 moves the main event system's selection to the scrollbar and turns off TaskDisplayManager's
 * restoring of the last selection. Awake caches the HUD's event system and the Scrollbar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using InControl;
using DrabeLia.UI;


public class TaskScrollManager : MonoBehaviour
{
    #region public vars

    public EventSystem eventSystemCustom;

    [HideInInspector]
    public EventSystem eventSystemMain;

    public GameObject EventSystemCustom;
    public GameObject ScrollBar;

    public ButtonControl _DefaultButton;


    #endregion

    private Scrollbar _ScrollBar;

    private void Awake()
    {

        eventSystemMain = WI_HUD.Instance.EventSystem;
        _ScrollBar = ScrollBar.GetComponent<Scrollbar>();


    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
		if (TaskDisplayManager.taskScreenActive == true)
        {
            if (HS_InputSystem.LookY.Value > 0.5f 
                        || HS_InputSystem.LookX < -0.5f                
                        )
            {

                // This is cleared first, so restoring the last selection does not pull focus back
                // off the scrollbar.
                TaskDisplayManager.AllowLastSelected = false;

                eventSystemMain.SetSelectedGameObject(ScrollBar);
                _ScrollBar.Select();

            }
            
        }
    }
}
