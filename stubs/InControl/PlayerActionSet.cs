// Stand-in for InControl's PlayerActionSet: the base of a set of named actions a game defines.
namespace InControl
{
    public abstract class PlayerActionSet
    {

        public PlayerAction CreatePlayerAction(string name)
        {
            return new PlayerAction(name, this);
        }

        public PlayerOneAxisAction CreateOneAxisPlayerAction(PlayerAction negativeAction, PlayerAction positiveAction)
        {
            return new PlayerOneAxisAction(negativeAction, positiveAction);
        }
    }
}
