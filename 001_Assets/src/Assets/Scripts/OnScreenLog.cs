/*
 * Reads the singleton Instance at runtime load, before scenes run.
 */
using UnityEngine;
using DrabeLia.Core;

public class OnScreenLog : MonoSingleton<OnScreenLog>
{
    [RuntimeInitializeOnLoadMethod]
    static void Init()
    {
        var am = Instance;
    }
}
