/*
 * Stores save data in Steam Remote Storage, writing and reading each string as UTF-8 bytes under
 * its file name. Every operation runs synchronously. The coroutine methods call their callback and
 * then end within a single step. Init, Update and Reset do nothing.
 */
using Steamworks;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace DrabeLia.Save
{
    public class SaveSystemSteam : ISaveSystemPlatform
    {
        public IEnumerator Init()
        {
            yield break;
        }

        public IEnumerator GetFileList(System.Action<List<string>> Callback)
        {
            Debug.Log("[SaveSystem] GetFileList");

            var result = new List<string>();
            // Files are reached by index from 0 to count - 1. An index that returns a null or
            // empty name is skipped, so the list can be shorter than count.
            var count = SteamRemoteStorage.GetFileCount();
            for (int i = 0; i < count; i++)
            {
                int size;
                var filename = SteamRemoteStorage.GetFileNameAndSize(i, out size);
                if (!string.IsNullOrEmpty(filename))
                {
                    Debug.LogFormat("[SaveSystem] File found: {0}", filename);
                    result.Add(filename);
                }
            }

            Callback(result);
            yield break;
        }

        public void SaveToFile(string Filename, string Title, string Data)
        {
            Debug.LogFormat("[SaveSystem] SaveToFile: {0}", Filename);

            // The length passed to Steam is the byte count, not the character count. For example,
            // "é" is one character but two UTF-8 bytes.
            var bytes = Encoding.UTF8.GetBytes(Data);
            var result = SteamRemoteStorage.FileWrite(Filename, bytes, bytes.Length);

            Debug.LogFormat("[SaveSystem] SaveToFile result: {0}", result);
        }

        public IEnumerator LoadFromFile(string Filename, System.Action<string> Callback)
        {
            Debug.LogFormat("[SaveSystem] LoadFromFile: {0}", Filename);

            // When the file is missing, the callback gets null rather than an empty string, so
            // callers can tell a missing save from an empty one.
            if (!SteamRemoteStorage.FileExists(Filename))
            {
                Callback(null);
                yield break;
            }

            // The buffer is sized from the stored byte count, so decoding covers exactly the
            // file's contents.
            var size = SteamRemoteStorage.GetFileSize(Filename);
            var bytes = new byte[size];

            Debug.LogFormat("[SaveSystem] File size: {0}", size);

            SteamRemoteStorage.FileRead(Filename, bytes, size);
            var data = Encoding.UTF8.GetString(bytes);
            Callback(data);

            yield break;
        }

        public void DeleteFile(string Filename)
        {
            Debug.LogFormat("[SaveSystem] DeleteFile: {0}", Filename);
            SteamRemoteStorage.FileDelete(Filename);
        }

        public void Update()
        {
        }

        public void Reset()
        {
        }
    }
}
