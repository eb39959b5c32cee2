/*
 * Turns SRT subtitle text into Subtitle objects and appends them to the caller's list. Parse walks
 * the lines with a state counter: a non-blank line opens a cue, the next line gives its time
 * range, converted to seconds by ParseTime, and later lines form its text until a blank line
 * closes it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DrabeLia.Subtitles
{
    public static class SubtitleParser
    {
        static float ParseTime(string text)
        {
            float time = 0.0f;
            // "01:02:03,500" gives four parts, so 3600 + 120 + 3 + 0.5 = 3723.5 seconds; any other
            // part count returns 0.
            string[] splitTime = text.Split(':',',');
            if (splitTime.Length == 4)
            {
                time += int.Parse(splitTime[0])*3600.0f;
                time += int.Parse(splitTime[1])*60.0f;
                time += int.Parse(splitTime[2]);
                time += int.Parse(splitTime[3])*0.001f;
            }

            return time;
        }

        public static void Parse(string data, List<Subtitle> subtitles)
        {
            // StringSplitOptions.None keeps blank lines, which are what close each cue.
            string[] lines = data.Split(new[]{"\n\r","\r\n","\n", "\r"}, StringSplitOptions.None);
            if (lines.Length < 3)
            {
                Debug.LogError("[SubtitleParser] SRT format not valid");
                return;
            }
            
            int index = 0;
            // State 0 waits for a cue's first line, whose content is ignored, 1 expects the timing
            // line, 2 and above collect text.
            int state = 0;

            Subtitle currentSubtitle = null;

            foreach (string line in lines)
            {
                string linetrim = line.Trim();
                if (state == 0)
                {
                    if (string.IsNullOrEmpty(linetrim))
                        continue;
                    
                    currentSubtitle = new Subtitle();
                    currentSubtitle.index = index;
                    currentSubtitle.text = "";
                }
                else if (state == 1)
                {
                    string[] s = linetrim.Split(new[]{" --> "},StringSplitOptions.RemoveEmptyEntries);
                    // A malformed timing line leaves both times unset.
                    if (s.Length == 2)
                    {
                        currentSubtitle.startTime = ParseTime(s[0]);
                        currentSubtitle.endTime = ParseTime(s[1]);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(linetrim))
                    {
                        // Only reached after an earlier text line was appended, so lines are
                        // joined with newlines.
                        if (state > 2)
                        {
                            currentSubtitle.text += '\n';
                        }
                        currentSubtitle.text += linetrim;
                    }
                }

                // A blank line at state 1 counts as the timing line rather than closing the cue.
                if (string.IsNullOrEmpty(linetrim) && state > 1)
                {
                    subtitles.Add(currentSubtitle);
                    state = 0;
                    index++;
                    currentSubtitle = null;
                }
                else
                    state++;
            }

            // Keeps the last cue when the data has no trailing blank line.
            if (currentSubtitle != null)
            {
                subtitles.Add(currentSubtitle);
                currentSubtitle = null;
            }
        }
    }
}
