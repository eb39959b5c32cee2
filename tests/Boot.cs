using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Boots the game through the Host's player, with its saves in a fresh folder,
    /// and keeps every line logged.
    /// </summary>
    public class Boot : IDisposable
    {
        public readonly List<string> Log = new List<string>();
        public readonly string Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        public Player Player;

        public Boot(string scene = "0_SeldavikLogo", string gameFolder = null)
        {
            Debug.Logged += Record;
            Player = new Player(gameFolder, Persistent).Start(scene);
        }

        void Record(LogType type, string text)
        {
            Log.Add(type == LogType.Log ? text : type + ": " + text);
        }

        public void Dispose()
        {
            Debug.Logged -= Record;
            Engine.Reset();
            if (Directory.Exists(Persistent)) Directory.Delete(Persistent, true);
        }
    }
}
