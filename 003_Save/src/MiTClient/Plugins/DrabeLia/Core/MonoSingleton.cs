using UnityEngine;

namespace DrabeLia.Core
{
    /// <summary>
    /// The one component of a type: found, or made on a new GameObject, on first use
    /// and kept across scene loads.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : Component
    {
        private static T _Instance;

        public static T Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = FindObjectOfType<T>();
                    if (_Instance == null)
                    {
                        _Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    DontDestroyOnLoad(_Instance.gameObject);
                }
                return _Instance;
            }
        }
    }

    /// <summary>
    /// A singleton whose object carries its own settings (a prefab in the editor);
    /// made like any <see cref="MonoSingleton{T}"/>.
    /// </summary>
    public class MonoSingletonPrefab<T> : MonoSingleton<T> where T : Component
    {
    }
}
