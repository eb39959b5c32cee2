// Stand-in for the Unity engine's scene management: scenes come from the Engine's scene table.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        /// <summary>
        /// Unity also has Additive. Only Single exists here, and RaiseSceneLoaded always passes it.
        /// </summary>
        Single    }

    public struct Scene
    {
        readonly int _Handle;

        internal Scene(string name, int buildIndex, int handle)
        {
            this.name = name;
            this.buildIndex = buildIndex;
            _Handle = handle;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Reset()
        {
            sceneLoaded = null;
        }

        internal static void RaiseSceneLoaded(Scene scene)
        {
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        public static Scene GetActiveScene()
        {
            return Engine.ActiveScene;
        }

        public static void LoadScene(string sceneName)
        {
            if (!Known(sceneName)) return;
            Engine.LoadScene(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.Scenes.Count)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
                return;
            }
            Engine.LoadScene(Engine.Scenes[sceneBuildIndex]);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Known(sceneName)) return null;
            return Engine.LoadSceneAsync(sceneName);
        }

        static bool Known(string sceneName)
        {
            if (Engine.IndexOf(sceneName) >= 0) return true;
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            return false;
        }
    }
}
