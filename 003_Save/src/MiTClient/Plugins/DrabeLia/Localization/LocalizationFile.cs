using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace DrabeLia.Localization
{
    /// <summary>
    /// The strings of one language, read from its file: one "id&lt;TAB&gt;text" a line,
    /// "\n" standing for a line break in the text.
    /// </summary>
    public class LocalizationFile : ScriptableObject
    {
        public string LanguageId;

        private readonly Dictionary<string, string> _Strings = new Dictionary<string, string>();

        public static LocalizationFile Load(string path)
        {
            var file = CreateInstance<LocalizationFile>();
            file.LanguageId = Path.GetFileNameWithoutExtension(path);
            file.name = file.LanguageId;

            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        file._Strings[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                    }
                }
            }
            return file;
        }

        public bool TryGetText(string id, out string text)
        {
            return _Strings.TryGetValue(id, out text);
        }
    }
}
