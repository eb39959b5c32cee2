// Stand-in for Steamworks.NET's SteamRemoteStorage (Steam Cloud files): here a folder on this machine.
using System;
using System.IO;

namespace Steamworks
{
    public static class SteamRemoteStorage
    {
        // Name of the stats/achievements file SteamUserStats keeps in the same folder; not a cloud file.
        internal const string StatsFileName = "stats.txt";

        // <persistentDataPath>/steam_remote, created on demand.
        internal static string Folder
        {
            get
            {
                string folder = Path.Combine(UnityEngine.Application.persistentDataPath, "steam_remote");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        static string PathOf(string fileName)
        {
            return Path.Combine(Folder, Path.GetFileName(fileName));
        }

        // Cloud files sorted by name, so an index means the same file from call to call.
        static string[] ListFiles()
        {
            string[] names = Array.ConvertAll(Directory.GetFiles(Folder), p => Path.GetFileName(p));
            names = Array.FindAll(names, n => n != StatsFileName);
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        /// <summary>
        /// Every method here works without Steam, whereas Steamworks.NET throws
        /// InvalidOperationException when the Steam API has not been initialised.
        /// </summary>
        public static int GetFileCount()
        {
            return ListFiles().Length;
        }

        public static string GetFileNameAndSize(int iFile, out int pnFileSizeInBytes)
        {
            string[] names = ListFiles();
            if (iFile < 0 || iFile >= names.Length)
            {
                pnFileSizeInBytes = 0;
                return "";
            }
            pnFileSizeInBytes = (int)new FileInfo(PathOf(names[iFile])).Length;
            return names[iFile];
        }

        public static bool FileWrite(string pchFile, byte[] pvData, int cubData)
        {
            // No cloud quota or per-file size limit is checked here, unlike Steam Cloud, so a
            // write fails only on bad arguments or a disk error.
            if (string.IsNullOrEmpty(pchFile) || pvData == null || cubData < 0 || cubData > pvData.Length) return false;
            try
            {
                using (var stream = new FileStream(PathOf(pchFile), FileMode.Create, FileAccess.Write))
                {
                    stream.Write(pvData, 0, cubData);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static bool FileExists(string pchFile)
        {
            return !string.IsNullOrEmpty(pchFile) && File.Exists(PathOf(pchFile));
        }

        public static int GetFileSize(string pchFile)
        {
            return FileExists(pchFile) ? (int)new FileInfo(PathOf(pchFile)).Length : 0;
        }

        // Reads up to cubDataToRead bytes into pvData; returns the number read (0 if no such file).
        public static int FileRead(string pchFile, byte[] pvData, int cubDataToRead)
        {
            if (!FileExists(pchFile) || pvData == null) return 0;
            int wanted = Math.Min(cubDataToRead, pvData.Length);
            if (wanted <= 0) return 0;
            using (var stream = new FileStream(PathOf(pchFile), FileMode.Open, FileAccess.Read))
            {
                int total = 0;
                while (total < wanted)
                {
                    int n = stream.Read(pvData, total, wanted - total);
                    if (n == 0) break;
                    total += n;
                }
                return total;
            }
        }

        public static bool FileDelete(string pchFile)
        {
            if (!FileExists(pchFile)) return false;
            File.Delete(PathOf(pchFile));
            return true;
        }
    }
}
