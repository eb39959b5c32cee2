using System;

namespace DrabeLia.Core
{
    /// <summary>
    /// Invokes an event only when something listens.
    /// </summary>
    public static class ActionExtensions
    {
        public static void SafeInvoke<T>(this Action<T> action, T arg)
        {
            if (action != null)
            {
                action(arg);
            }
        }
    }
}
