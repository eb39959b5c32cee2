// Stand-in for the Unity engine's Application: the data folders (set by the Host) and Quit.
namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game", "Data");
        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game", "persistent");

        public static bool isPlaying
        {
            get { return true; }
        }

        public static void Quit()
        {
            Debug.Log("[Application] Quit");
            Engine.RaiseQuit();
        }
    }
}
