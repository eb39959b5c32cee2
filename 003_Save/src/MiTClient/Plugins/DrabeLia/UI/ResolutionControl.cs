/*
 * The options are read from Screen.resolutions on each access, and each is shown as width x
 * height, e.g. "1920x1080"; StringValue maps that text back to an Index.
 */
using UnityEngine;

namespace DrabeLia.UI
{
    /// <summary>
    /// Picks one of the screen's resolutions, shown and set as "WxH".
    /// </summary>
    public class ResolutionControl : OptionControl
    {
        protected override int OptionCount
        {
            get { return Screen.resolutions.Length; }
        }

        protected override string OptionText(int index)
        {
            var r = Screen.resolutions[index];
            return string.Format("{0}x{1}", r.width, r.height);
        }

        public Resolution Value
        {
            get { return Screen.resolutions[Index]; }
        }

        public string StringValue
        {
            get
            {
                return OptionText(Index);
            }
            set
            {
                // This scans every entry, so when several resolutions share the same text, the
                // last one wins. Text that matches none leaves Index as it was.
                for (int i = 0; i < OptionCount; i++)
                {
                    if (OptionText(i) == value)
                    {
                        Index = i;
                    }
                }
            }
        }
    }
}
