namespace DrabeLia.UI
{
    /// <summary>
    /// An off/on option: Index 0 is off, 1 is on.
    /// </summary>
    public class ToggleControl : OptionControl
    {
        public string[] Options = { "Off", "On" };

        protected override int OptionCount
        {
            get { return Options.Length; }
        }

        protected override string OptionText(int index)
        {
            return Options[index];
        }
    }
}
