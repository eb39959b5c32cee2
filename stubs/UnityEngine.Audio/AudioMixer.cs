// Stand-in for the Unity engine's AudioMixer: keeps the exposed values that scripts set.
namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
