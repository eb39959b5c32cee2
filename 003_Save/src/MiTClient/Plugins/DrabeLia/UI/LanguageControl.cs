/*
 * Awake lists the *.txt files in the localization folder as language ids, sorted, then selects the
 * current language. Left and right presses go through OptionControl's Index, whose Changed raises
 * OnChange.
 */
using System;
using System.IO;
using System.Linq;
using DrabeLia.Localization;

namespace DrabeLia.UI
{
    /// <summary>
    /// Picks one of the languages that have a strings file; raises OnChange when the language changes.
    /// </summary>
    public class LanguageControl : OptionControl
    {
        public event Action OnChange;

        /// <summary>
        /// This is empty until Awake, and stays empty without the folder; OptionCount is then 0, so
        /// writes to Index are ignored.
        /// </summary>
        private string[] _Languages = new string[0];

        protected override void Awake()
        {
            base.Awake();
            if (Directory.Exists(LocalizationSystem.Folder))
            {
                // The id is the file name without its extension, so "en.txt" gives "en".
                _Languages = Directory.GetFiles(LocalizationSystem.Folder, "*.txt")
                    .Select(Path.GetFileNameWithoutExtension).OrderBy(id => id).ToArray();
            }
            LanguageId = LocalizationSystem.Instance.CurrentLanguage;
        }

        protected override int OptionCount
        {
            get { return _Languages.Length; }
        }

        protected override string OptionText(int index)
        {
            return LocalizationSystem.Instance.GetText("Language_" + _Languages[index]);
        }

        public string LanguageId
        {
            get
            {
                // With no files, this reports the current language instead of indexing.
                return _Languages.Length > 0 ? _Languages[Index] : LocalizationSystem.Instance.CurrentLanguage;
            }
            set
            {
                int index = Array.IndexOf(_Languages, value);
                // An id that has no file leaves the selection as it was.
                if (index >= 0)
                {
                    Index = index;
                }
            }
        }

        protected override void Changed()
        {
            if (OnChange != null)
            {
                OnChange();
            }
        }
    }
}
