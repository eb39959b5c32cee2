using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Does the Unity player's part: points the data folders at the Host's own, calls the game's
    /// [RuntimeInitializeOnLoadMethod] methods, loads scenes from the scene table and pumps frames.
    /// </summary>
    public class Player
    {
        public static string GameFolder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Game"); }
        }

        public bool Quit { get; private set; }

        /// <param name="gameFolder">The player's folder: Data (Application.dataPath), Videos, Subtitles.</param>
        /// <param name="persistentFolder">Where saves and Steam's files go.</param>
        public Player(string gameFolder = null, string persistentFolder = null)
        {
            Engine.Reset();
            gameFolder = gameFolder ?? GameFolder;
            Application.dataPath = Path.Combine(gameFolder, "Data");
            Application.persistentDataPath = persistentFolder ?? Path.Combine(gameFolder, "Persistent");
            Engine.Scenes = new List<string>(SceneTable.Names);
            Engine.BuildScene = SceneTable.Build;
            Engine.Quit += () => Quit = true;
        }

        /// <summary>Boots the game at the given scene, as the player does at its first one.</summary>
        public Player Start(string scene)
        {
            RunInitializers(RuntimeInitializeLoadType.BeforeSceneLoad);
            Engine.LoadSceneNow(scene);
            RunInitializers(RuntimeInitializeLoadType.AfterSceneLoad);
            return this;
        }

        static void RunInitializers(RuntimeInitializeLoadType when)
        {
            var game = typeof(DrabeLia.Save.SaveManager).Assembly;
            foreach (var type in game.GetTypes())
            {
                foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var a = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                    if (a != null && a.loadType == when && !m.ContainsGenericParameters) m.Invoke(null, null);
                }
            }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count && !Quit; i++) Engine.Frame();
        }

        /// <summary>Runs frames until the condition holds, at most the given number.</summary>
        public bool FramesUntil(Func<bool> condition, int max = 3600)
        {
            for (int i = 0; i < max && !Quit; i++)
            {
                if (condition()) return true;
                Engine.Frame();
            }
            return condition();
        }
    }
}
