// Stand-in for UnityEngine.UI.Text (Unity engine): holds its text and color; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string _text = "";

        public virtual string text
        {
            get { return _text; }
            set { _text = value ?? ""; }
        }
    }
}
