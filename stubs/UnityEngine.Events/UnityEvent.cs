// Stand-in for the Unity engine's UnityEvent and UnityAction: listeners added in code or wired by the Host's scene table.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        List<UnityAction> _Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _Listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in _Listeners.ToArray()) call();
        }

        /// <summary>An instantiated copy's event: a listener on an object of the copied hierarchy calls its copy.</summary>
        internal UnityEvent Copy(Func<object, object> map)
        {
            // Code-added listeners are copied too; Unity's Instantiate keeps only persistent ones.
            var copy = (UnityEvent)MemberwiseClone();
            copy._Listeners = new List<UnityAction>();
            foreach (var call in _Listeners)
            {
                var target = map(call.Target);
                copy._Listeners.Add(target == call.Target ? call : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
            }
            return copy;
        }
    }
}
