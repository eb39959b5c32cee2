// Stand-in for the Unity engine's Resources and TextAsset: there are no packed assets; a TextAsset holds the
// text it is given.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text = "";
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true, progress = 1f };
        }
    }
}
