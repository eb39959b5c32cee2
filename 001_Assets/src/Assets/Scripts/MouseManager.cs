/*
 * Swaps the hardware cursor between a default and a highlighted texture as the pointer enters,
 * leaves or presses objects. Unity's OnMouseEnter, OnMouseExit, OnMouseDown and OnMouseUp messages
 * switch with no condition. The public OnMouseEnter variants highlight only when a gate elsewhere
 * allows it: a per-scene dialogue flag, a chapter or room flag, or no shift in progress.
 * OnMouseExit undoes any highlight, and Start hides the cursor when OptionManager.CursorVisible,
 * set by WI_HUD from the active device, is false.
 */
using UnityEngine;
using Resources2DDL;

public class MouseManager : MonoBehaviour
{
    public Texture2D cursorDefault;
    public Texture2D cursorHighlighted;
    /// <summary>
    /// Hot spot used only by OnMouseDown and OnMouseUp; its zero default puts the click point at
    /// the texture's top-left corner, not the centre used elsewhere.
    /// </summary>
    public Vector2 hotSpot = Vector2.zero;
    public CursorMode cursorMode;

    bool clicked;

    // Use this for initialization
    void Start()
    {
        clicked = false;

        // Centres the hot spot on the texture, so a 32 by 32 cursor gets (16, 16) and the click
        // point sits in the middle of the image.
        Vector2 cursorOffset = new Vector2(cursorDefault.width / 2f, cursorDefault.height / 2f);
        Cursor.SetCursor(cursorDefault, cursorOffset, CursorMode.Auto);

        // Hide cursor if controller connected
        if (OptionManager.CursorVisible == false)
        {
            Cursor.visible = false;
        }
    }

    public void OnMouseEnterControlScene()
    {
        // Picks the dialogue manager type that matches StatManager.SceneNumber on the object named
        // SCENES, and highlights only while its allowControlButtonClick is true. A scene number
        // with no branch, such as 9, leaves the cursor unchanged. Each branch runs GameObject.Find
        // on every entry and fails with a null reference if SCENES or the component is absent.
        if (StatManager.SceneNumber == 1)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene1>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 2)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene2>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 3)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene3>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 4)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene4>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 5)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene5>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 6)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene6>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 7)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene7>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 8)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene8>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }

        if (StatManager.SceneNumber == 10)
        {
            if (GameObject.Find("SCENES").GetComponent<DialogueManager_Scene10>().allowControlButtonClick == true)
            {
                Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
                Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
            }
        }


    }

    /// <summary>
    /// Unity message for this object's collider; it highlights with no gate, unlike the
    /// OnMouseEnter variants below.
    /// </summary>
    public void OnMouseEnter()
    {
        Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
        Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
    }

    // Chapter0 - Overworld Clickables
    public void OnMouseEnterChapter0()
    {
        // Reads a static flag, so no scene lookup is needed; while the flag is false the cursor
        // stays default.
        if (DialogueManager_Chapter0.AllowInteraction == true)
        {
            Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
            Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
        }
    }

    // Ted's Room Clickables
    public void OnMouseEnterTedsRoom()
    {
        if (DialogueManagerTedsRoom.AllowInteraction == true)
        {
            Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
            Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
        }
    }

    public void OnMouseEnterThalamusSwitch()
    {
        if (StatManager.ShiftInProgress == false)
        {
            Vector2 cursorOffset = new Vector2(cursorHighlighted.width / 2f, cursorDefault.height / 2f);
            Cursor.SetCursor(cursorHighlighted, cursorOffset, CursorMode.Auto);
        }
    }

    public void OnMouseDown()
    {
        // Shows the highlighted texture while the button is held, using hotSpot rather than the
        // centred offset.
        Cursor.SetCursor(cursorHighlighted, hotSpot, CursorMode.Auto);
    }

    public void OnMouseUp()
    {
        // Release returns to the default texture at hotSpot, so the cursor stays default over the
        // object until the pointer leaves and enters again.
        Cursor.SetCursor(cursorDefault, hotSpot, CursorMode.Auto);
    }

    public void OnMouseExit()
    {
        // Restores the centred default, cancelling any highlight set by the enter methods.
        Vector2 cursorOffset = new Vector2(cursorDefault.width / 2f, cursorDefault.height / 2f);
        Cursor.SetCursor(cursorDefault, cursorOffset, CursorMode.Auto);
    }
}
