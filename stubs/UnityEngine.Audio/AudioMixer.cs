// Stand-in for the Unity engine's AudioMixer: keeps the exposed values that scripts set.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> _Values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            _Values[name] = value;
            return true;
        }
    }
}
