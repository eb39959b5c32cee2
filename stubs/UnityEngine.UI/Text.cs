// Stand-in for the Unity engine's UI Text: keeps the text, font and size it is given; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string _Text = "";

        public virtual string text
        {
            get { return _Text; }
            set { _Text = value ?? ""; }
        }

        public Font font { get; set; }
    }
}
