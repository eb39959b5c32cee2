// Stand-in for the Unity engine's Animator: keeps the triggers that scripts set (until reset) and the order
// they were set in; no animation runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly HashSet<string> _Set = new HashSet<string>();
        readonly List<string> _History = new List<string>();

        public void SetTrigger(string name)
        {
            _Set.Add(name);
            _History.Add(name);
        }

        public void ResetTrigger(string name)
        {
            _Set.Remove(name);
        }
    }
}
