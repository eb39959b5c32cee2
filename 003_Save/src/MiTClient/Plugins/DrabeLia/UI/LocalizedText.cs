using DrabeLia.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace DrabeLia.UI
{
    /// <summary>
    /// A text that shows the string of its localization id in the current language,
    /// and shows it again when the language changes. An empty id clears it.
    /// </summary>
    public class LocalizedText : Text
    {
        [SerializeField]
        private string _LocalizationId = "";

        public string LocalizationId
        {
            get
            {
                return _LocalizationId;
            }
            set
            {
                _LocalizationId = value;
                Refresh();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            LocalizationSystem.OnLanguageChanged += LanguageChanged;
            if (!string.IsNullOrEmpty(_LocalizationId))
            {
                Refresh();
            }
        }

        protected override void OnDisable()
        {
            LocalizationSystem.OnLanguageChanged -= LanguageChanged;
            base.OnDisable();
        }

        private void LanguageChanged(string languageId)
        {
            if (!string.IsNullOrEmpty(_LocalizationId))
            {
                Refresh();
            }
        }

        private void Refresh()
        {
            text = string.IsNullOrEmpty(_LocalizationId) ? "" : LocalizationSystem.Instance.GetText(_LocalizationId);
        }
    }
}
