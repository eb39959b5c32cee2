using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DrabeLia.Core;
using DrabeLia.Localization;

namespace DrabeLia.Subtitles
{
    public class Subtitle
    {
        public int index;
        public float startTime;
        public float endTime;
        public string text;
    }

    public class SubtitleSource
    {
        public event Action<string> OnSubtitle;
        
        static string _SubtitleFolder;

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void StaticInit()
        {
            // The folder sits beside the data folder, not inside it.
            _SubtitleFolder = Path.Combine(Application.dataPath, "../Subtitles");
        }

        public void LoadSubtitles(string filename)
        {
            Debug.Log("LoadSubtitles " + filename);
            // Clears the old cues and the shown text first, so a missing or empty file leaves
            // nothing on screen.
            StopSubtitles();

            string language = MonoSingletonPrefab<LocalizationSystem>.Instance.CurrentLanguage;
            
            string path = Path.Combine(_SubtitleFolder, language, filename + ".srt");
            
            if (!File.Exists(path))
            {
                return;
            }
        
            string data = File.ReadAllText(path);

            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            // Parse appends to the list, which StopSubtitles has just emptied.
            SubtitleParser.Parse(data, _Subtitles);
        }

        public void StopSubtitles()
        {
            _CurrentSubtitle = null;
            _Subtitles.Clear();
            
            OnSubtitle.SafeInvoke("");
        }

        /// <summary>
        /// The end is exclusive, so a cue ending exactly when the next one starts never overlaps
        /// it.
        /// </summary>
        bool IsValidTime(Subtitle subtitle, double time)
        {
            return time >= subtitle.startTime && time < subtitle.endTime;
        }

        /// <summary>
        /// Raises OnSubtitle only when the cue changes. An empty string is sent only when a shown
        /// cue ends with no other cue covering the time.
        /// </summary>
        public void UpdateSubtitles(double time)
        {
            bool wasSubtitle = _CurrentSubtitle != null;
            
            // If current subtitle still valid return
            if (_CurrentSubtitle != null && IsValidTime(_CurrentSubtitle, time))
            {
                return;
            }

            _CurrentSubtitle = null;
        
            // Overlapping cues resolve to the earliest one in the list.
            for (int i = 0; i < _Subtitles.Count; ++i)
            {
                if (IsValidTime(_Subtitles[i], time))
                {
                    _CurrentSubtitle = _Subtitles[i];
                    break;
                }
            }

            if (_CurrentSubtitle != null)
            {
                OnSubtitle.SafeInvoke(_CurrentSubtitle.text);
                return;
            }

            if (wasSubtitle)
            {
                OnSubtitle.SafeInvoke("");
            }
        }

        List<Subtitle> _Subtitles = new List<Subtitle>();
        Subtitle _CurrentSubtitle;
    }
}
