/*
 * Each frame, Process reads the current selection and turns the game's input into UI events for
 * it: Submit and Cancel climb the selection's parents until one handles them, Restore goes to the
 * nearest BasePanel, and the move axes become one move event per change of direction. _LastMove
 * carries the axes from one frame to the next, so a held stick steps once and then waits.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace DrabeLia.UI
{
    /// <summary>
    /// Feeds the game's input to the selected control: Submit and Cancel go to the selection or, when it
    /// doesn't take them, up to its panel; Restore goes to its panel; a push of the move axes is a move.
    /// </summary>
    public class InputModule : BaseInputModule
    {
        /// <summary>
        /// The axes of the last handled frame; Process compares only their direction, never their
        /// exact values.
        /// </summary>
        private Vector2 _LastMove;

        public override void Process()
        {
            var selected = eventSystem.currentSelectedGameObject;
            // With no usable selection the frame is dropped whole, and _LastMove keeps its older
            // value.
            if (selected == null || !selected.activeInHierarchy)
            {
                return;
            }

            var data = new BaseEventData(eventSystem);
            // Submit and Cancel are checked separately, so if both are pressed in one frame,
            // Submit goes out first.
            if (HS_InputSystem.Submit.WasPressed)
            {
                ExecuteUp(selected, data, ExecuteEvents.submitHandler);
            }
            if (HS_InputSystem.Cancel.WasPressed)
            {
                ExecuteUp(selected, data, ExecuteEvents.cancelHandler);
            }
            if (HS_InputSystem.Restore.WasPressed)
            {
                var panel = selected.GetComponentInParent<BasePanel>();
                if (panel != null)
                {
                    panel.OnRestore(data);
                }
            }

            var move = new Vector2(HS_InputSystem.MoveX.Value, HS_InputSystem.MoveY.Value);
            var direction = Direction(move);
            // Holding (0, 0.8) sends Up once; the next frames stay Up and send nothing. Easing to
            // (0, 0.2) gives None, which sends nothing but lets the next push send again.
            if (direction != Direction(_LastMove) && direction != MoveDirection.None)
            {
                var axis = new AxisEventData(eventSystem) { moveVector = move, moveDir = direction };
                // This reads the selection again, so a move goes to whatever a Submit or Cancel
                // handler selected earlier this frame.
                ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, axis, ExecuteEvents.moveHandler);
            }
            _LastMove = move;
        }

        private static MoveDirection Direction(Vector2 move)
        {
            // A push counts only past 0.5 on some axis: (0.3, -0.4) is None, and (0.6, -0.7) is
            // Down. When both axes are equal, the vertical one wins.
            if (Mathf.Abs(move.x) < 0.5f && Mathf.Abs(move.y) < 0.5f)
            {
                return MoveDirection.None;
            }
            if (Mathf.Abs(move.x) > Mathf.Abs(move.y))
            {
                return move.x > 0 ? MoveDirection.Right : MoveDirection.Left;
            }
            return move.y > 0 ? MoveDirection.Up : MoveDirection.Down;
        }

        private static void ExecuteUp<T>(GameObject target, BaseEventData data, ExecuteEvents.EventFunction<T> handler) where T : IEventSystemHandler
        {
            // Execute returns true once some object handled the event, so only the nearest handler
            // in the chain runs.
            for (var t = target.transform; t != null; t = t.parent)
            {
                if (ExecuteEvents.Execute(t.gameObject, data, handler))
                {
                    return;
                }
            }
        }
    }
}
