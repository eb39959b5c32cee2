// Stand-in for the Unity engine's UnityEvent and UnityAction: listeners added in code or wired by the Host's scene table.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> _Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _Listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in _Listeners.ToArray()) call();
        }
    }
}
