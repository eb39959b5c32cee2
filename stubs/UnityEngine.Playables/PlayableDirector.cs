// Stand-in for the Unity engine's PlayableDirector (timelines); the game only imports the namespace, so nothing is kept.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
    }
}
