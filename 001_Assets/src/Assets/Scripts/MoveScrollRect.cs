/*
 * Extends ScrollRect so that navigation move events and the vertical look axis can scroll it with
 * momentum, alongside normal dragging.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using InControl;

public class MoveScrollRect : ScrollRect, IMoveHandler, IPointerClickHandler
{
    public EventSystem eventSystemCustom;

    const float speedMultiplier = 0.2f;
    public float xSpeed = 0;
    public float ySpeed = 0;

    // These don't need to be visible, and shouldn't be set
    float hPos;
    float vPos;
    bool selectedByLook;

    // IMoveHandler
    void IMoveHandler.OnMove(AxisEventData e)
    {
        // Each move adds in proportion to the current speed plus 0.1, so held moves accelerate:
        // from 0 with y = 1, speed goes 0.1, 0.3, 0.7.
        xSpeed += e.moveVector.x * (Mathf.Abs(xSpeed) + 0.1f);
        ySpeed += e.moveVector.y * (Mathf.Abs(ySpeed) + 0.1f);
    }

    void Update()
    {
        // Selecting this object makes the EventSystem send move events here. selectedByLook
        // records that the stick made the selection, so releasing the stick deselects only a
        // selection the stick made and still holds.
        if (HS_InputSystem.LookY.Value > 0.5f || HS_InputSystem.LookY.Value < -0.5f)
        {
            WI_HUD.Instance.EventSystem.SetSelectedGameObject(this.gameObject);
            selectedByLook = true;
        }
        else
        {
            if (selectedByLook && WI_HUD.Instance.EventSystem.currentSelectedGameObject == this.gameObject)
                WI_HUD.Instance.EventSystem.SetSelectedGameObject(null);
            selectedByLook = false;
        }

        hPos = horizontalNormalizedPosition + xSpeed * speedMultiplier;
        vPos = verticalNormalizedPosition + ySpeed * speedMultiplier;

        // Speed decays 10% toward zero each frame, so how far the view glides depends on frame
        // rate.
        xSpeed = Mathf.Lerp(xSpeed, 0, 0.1f);
        ySpeed = Mathf.Lerp(ySpeed, 0, 0.1f);

        if (movementType == MovementType.Clamped)
        {
            hPos = Mathf.Clamp01(hPos);
            vPos = Mathf.Clamp01(vPos);
        }

        normalizedPosition = new Vector2(hPos, vPos);
    }

    // IPointerClickHandler
    public void OnPointerClick(PointerEventData e)
    {
        selectedByLook = false;
        WI_HUD.Instance.EventSystem.SetSelectedGameObject(this.gameObject);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        selectedByLook = false;
        WI_HUD.Instance.EventSystem.SetSelectedGameObject(this.gameObject);
        base.OnBeginDrag(eventData);
    }
}
