// Stand-in for the Unity engine's Animator: keeps the triggers that scripts set, until reset; no animation runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly HashSet<string> _Set = new HashSet<string>();

        public void SetTrigger(string name)
        {
            _Set.Add(name);
        }

        public void ResetTrigger(string name)
        {
            _Set.Remove(name);
        }
    }
}
