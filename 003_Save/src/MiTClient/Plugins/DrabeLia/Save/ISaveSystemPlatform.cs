/*
 * Declares the storage operations a save backend must supply: named files can be listed, read,
 * written and deleted, and list and read results come back through callbacks from coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrabeLia.Save
{
    public interface ISaveSystemPlatform
    {
        IEnumerator Init();

        void Reset();

        void Update();

        IEnumerator GetFileList(Action<List<string>> Callback);
        void SaveToFile(string Filename, string Title, string Data);

        IEnumerator LoadFromFile(string Filename, Action<string> Callback);
        void DeleteFile(string Filename);
    }
}
