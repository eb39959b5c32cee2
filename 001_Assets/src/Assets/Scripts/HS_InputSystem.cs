/*
 * Builds one InControl action set when the class is first used and exposes its actions as static
 * fields. Each field is made by calling Bind or Axis on that shared set, so the set has to exist
 * before any of them. Axis pairs two plain actions into one signed value.
 */
using InControl;

/// <summary>
/// The game's controls, as InControl actions bound to the keys a keyboard player expects:
/// Submit Return/Space, Cancel Backspace, Pause Escape, Restore R, Apply F, Task T/Tab,
/// shoulders Q/E, moving arrows/WASD, looking IJKL, the right trigger (run) Shift.
/// </summary>
public static class HS_InputSystem
{
    class Actions : PlayerActionSet
    {
        /// <summary>
        /// Creates a named action in this set and gives it each key as a default binding; with no
        /// keys, nothing triggers it.
        /// </summary>
        public PlayerAction Bind(string name, params Key[] keys)
        {
            var action = CreatePlayerAction(name);
            foreach (var key in keys)
            {
                action.AddDefaultBinding(key);
            }
            return action;
        }

        /// <summary>
        /// The halves are named with "-" and "+" suffixes, e.g. "MoveX-" for Left arrow/A, so
        /// holding A alone gives MoveX a negative value.
        /// </summary>
        public PlayerOneAxisAction Axis(string name, Key[] negative, Key[] positive)
        {
            return CreateOneAxisPlayerAction(Bind(name + "-", negative), Bind(name + "+", positive));
        }
    }

    /// <summary>
    /// Declared above the public fields because static initializers run in text order, and each of
    /// them calls into this set.
    /// </summary>
    static readonly Actions _Actions = new Actions();

    public static readonly PlayerAction Submit = _Actions.Bind("Submit", Key.Return, Key.Space);
    public static readonly PlayerAction Cancel = _Actions.Bind("Cancel", Key.Backspace);
    public static readonly PlayerAction Pause = _Actions.Bind("Pause", Key.Escape);
    public static readonly PlayerAction Restore = _Actions.Bind("Restore", Key.R);
    public static readonly PlayerAction Apply = _Actions.Bind("Apply", Key.F);
    public static readonly PlayerAction Task = _Actions.Bind("Task", Key.T, Key.Tab);
    public static readonly PlayerAction ShoulderLeft = _Actions.Bind("ShoulderLeft", Key.Q);
    public static readonly PlayerAction ShoulderRight = _Actions.Bind("ShoulderRight", Key.E);
    public static readonly PlayerAction TriggerRight = _Actions.Bind("TriggerRight", Key.Shift);

    public static readonly PlayerOneAxisAction MoveX = _Actions.Axis("MoveX", new[] { Key.LeftArrow, Key.A }, new[] { Key.RightArrow, Key.D });
    public static readonly PlayerOneAxisAction MoveY = _Actions.Axis("MoveY", new[] { Key.DownArrow, Key.S }, new[] { Key.UpArrow, Key.W });
    public static readonly PlayerOneAxisAction LookX = _Actions.Axis("LookX", new[] { Key.J }, new[] { Key.L });
    public static readonly PlayerOneAxisAction LookY = _Actions.Axis("LookY", new[] { Key.K }, new[] { Key.I });
}
