using System;
using System.Collections.Generic;
using System.IO;
using DrabeLia.Core;
using UnityEngine;

namespace DrabeLia.Localization
{
    /// <summary>
    /// Looks up the game's text in the current language. The languages are the files of
    /// the Localization folder beside the game's data; a missing id reads as the id itself.
    /// </summary>
    public class LocalizationSystem : MonoSingletonPrefab<LocalizationSystem>
    {
        public static event Action<string> OnLanguageChanged;

        private string _CurrentLanguage = Resources2DDL.OptionManager.DEFAULT_LANGUAGE;
        private LocalizationFile _File;
        private readonly Dictionary<string, Font> _Fonts = new Dictionary<string, Font>();

        public static string Folder
        {
            get { return Path.Combine(Application.dataPath, "Localization"); }
        }

        public string CurrentLanguage
        {
            get
            {
                return _CurrentLanguage;
            }
            set
            {
                if (string.IsNullOrEmpty(value) || value == _CurrentLanguage)
                    return;

                _CurrentLanguage = value;
                _File = null;
                Debug.Log("[LocalizationSystem] Language " + value);
                OnLanguageChanged.SafeInvoke(value);
            }
        }

        /// <summary>
        /// The text of an id in the current language, its {0}… filled from the arguments when there are any.
        /// </summary>
        public string GetText(string id, params object[] args)
        {
            if (_File == null)
            {
                _File = LocalizationFile.Load(Path.Combine(Folder, _CurrentLanguage + ".txt"));
            }

            string text;
            if (!_File.TryGetText(id, out text))
            {
                text = id;
            }
            return args != null && args.Length > 0 ? string.Format(text, args) : text;
        }

        public Font GetFont(string id)
        {
            Font font;
            if (!_Fonts.TryGetValue(id, out font))
            {
                font = new Font { name = id };
                _Fonts[id] = font;
            }
            return font;
        }
    }
}
