/*
 * Main menu button that keeps its base ButtonControl behaviour and adds two hooks: losing
 * selection makes MenuManager stop audio, and pointer entry calls BrainPulse.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.UI;

public class MainMenuButton : ButtonControl
{
    /// <summary>
    /// Must be assigned, because both hooks dereference it.
    /// </summary>
    public MainMenuManager MenuManager;

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
    }

    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);
        MenuManager.StopAudio();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        MenuManager.BrainPulse();
    }

    public override void OnSubmit(BaseEventData eventData)
    {
        base.OnSubmit(eventData);
    }


}
