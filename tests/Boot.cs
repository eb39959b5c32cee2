using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Boots the game through the Host's player at a scene of its table, with its saves in a fresh folder,
    /// keeps every line logged, and runs input lines as the Host reads them.
    /// </summary>
    public class Boot : IDisposable
    {
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// A fresh folder per instance keeps saves from different tests apart, and Dispose deletes
        /// it with everything in it.
        /// </summary>
        public readonly string Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        public readonly StringWriter Output = new StringWriter();
        public Player Player;
        readonly Commands _Commands;

        public Boot(string scene = "0_SeldavikLogo", string gameFolder = null)
        {
            // Subscribed before Start so lines logged while the first scene boots are recorded.
            // The event is static, so Dispose must unsubscribe.
            Debug.Logged += Record;
            Player = new Player(gameFolder, Persistent).Start(scene);
            _Commands = new Commands(Player, Output);
        }

        void Record(LogType type, string text)
        {
            // Plain log lines are stored verbatim so tests can match them exactly. Other types
            // carry their LogType name as a prefix.
            Log.Add(type == LogType.Log ? text : type + ": " + text);
        }

        public static string Scene
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        /// <summary>Runs input lines (press KEY, call Object.Method, wait N, …).</summary>
        public Boot Run(params string[] lines)
        {
            foreach (var line in lines) _Commands.Run(line);
            return this;
        }

        /// <summary>Runs frames until the scene is loaded, and one more for its scripts to start.</summary>
        public Boot Until(string scene, int maxFrames = 6000)
        {
            // The failure message names the scene actually reached, so a wrong transition shows
            // which scene it ended in.
            Assert.True(Player.FramesUntil(() => Scene == scene, maxFrames), "never reached " + scene + ", at " + Scene);
            Player.Frames(1);
            return this;
        }

        /// <summary>Boots at the logo and waits until the main menu is up.</summary>
        public Boot ToMainMenu()
        {
            Until("1_MainMenu");
            Player.Frames(150);
            return this;
        }

        public void Dispose()
        {
            Debug.Logged -= Record;
            // Test parallelization is disabled for the assembly, so no other Boot shares this
            // engine state while it resets.
            Engine.Reset();
            if (Directory.Exists(Persistent)) Directory.Delete(Persistent, true);
        }
    }
}
