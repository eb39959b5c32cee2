// Stand-in for InControl's PlayerOneAxisAction: an axis made of two actions, Value = positive - negative.
namespace InControl
{
    public class PlayerOneAxisAction
    {
        readonly PlayerAction _Negative;
        readonly PlayerAction _Positive;

        internal PlayerOneAxisAction(PlayerAction negativeAction, PlayerAction positiveAction)
        {
            _Negative = negativeAction;
            _Positive = positiveAction;
        }

        public float Value
        {
            get { return _Positive.Value - _Negative.Value; }
        }

        public static implicit operator float(PlayerOneAxisAction action)
        {
            return action.Value;
        }
    }
}
