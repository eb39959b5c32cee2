/*
 * A singleton component that passes save requests on to a storage backend, and Awake always sets
 * that backend to the Steam one. The coroutine methods run the backend's coroutine on this
 * component, so callers can yield on them until the work is done. The other methods, and Update on
 * every frame, call the backend directly.
 */
using System.Collections;
using System.Collections.Generic;
using DrabeLia.Core;
using UnityEngine;

namespace DrabeLia.Save
{
    [AddComponentMenu("")]
    public class SaveManager : MonoSingleton<SaveManager>
    {
        private ISaveSystemPlatform _SaveSystem;

        #region Init
        /// <summary>
        /// Unity calls this when the runtime loads, so the singleton is reached before any scene
        /// code asks for it.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void Init()
        {
            var inst = SaveManager.Instance;
        }

        void Awake()
        {
            // _SaveSystem stays null until Awake runs, so every public method and Update need
            // Awake to have run first.
            _SaveSystem = new SaveSystemSteam();
        }
        #endregion

        #region Public functions
        public IEnumerator WaitForInit()
        {
            // Yielding the started Coroutine makes the caller's coroutine resume only once the
            // backend coroutine ends.
            yield return StartCoroutine(_SaveSystem.Init());
        }

        public IEnumerator GetFileList(System.Action<List<string>> Callback)
        {
            yield return StartCoroutine(_SaveSystem.GetFileList(Callback));
        }

        public IEnumerator LoadFromFile(string Filename, System.Action<string> Callback)
        {
            yield return StartCoroutine(_SaveSystem.LoadFromFile(Filename, Callback));
        }

        public void SaveToFile(string Filename, string Title, string Data)
        {
            _SaveSystem.SaveToFile(Filename, Title, Data);
        }

        public void DeleteFile(string Filename)
        {
            _SaveSystem.DeleteFile(Filename);
        }

        public void ResetSystem()
        {
            _SaveSystem.Reset();
        }
        #endregion

        #region Mono functions
        void Update()
        {
            _SaveSystem.Update();
        }
        #endregion
    }
}
