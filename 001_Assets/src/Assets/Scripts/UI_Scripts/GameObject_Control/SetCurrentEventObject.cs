/*
 * Tracks the EventSystem's selected UI object so the selection can be cleared and later restored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetCurrentEventObject : MonoBehaviour
{

    public EventSystem eventSystem;
    public GameObject lastSelectedGameObject;

    GameObject currentSelectedGameObject_Recent;

    public static bool AllowLastSelected;


   public void GetLastGameObjectSelected()
    {
        // Must be called repeatedly to follow changes. When the selection differs, the previously
        // recorded object moves into lastSelectedGameObject.
        if (eventSystem.currentSelectedGameObject != currentSelectedGameObject_Recent)
        {
            lastSelectedGameObject = currentSelectedGameObject_Recent;
            currentSelectedGameObject_Recent = eventSystem.currentSelectedGameObject;
        }
    }

    public void NullEvent()
    {
        eventSystem.SetSelectedGameObject(null);
    }

     public void SetLastSelected()
    {
        // Restores the most recently recorded object, not lastSelectedGameObject.
        eventSystem.SetSelectedGameObject(currentSelectedGameObject_Recent);
        AllowLastSelected = true;
    }
}
