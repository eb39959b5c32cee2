// Stand-in for the Unity engine's Resources and TextAsset: there are no packed assets; a TextAsset holds the
// text it is made with.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string _Text;

        public string text
        {
            get { return _Text; }
        }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true, progress = 1f };
        }
    }
}
