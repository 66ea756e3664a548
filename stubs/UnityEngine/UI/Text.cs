// Stand-in for UnityEngine.UI.Text (Unity engine): a UI label; keeps its string (rich text tags and all) for the host's screen print.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }
}
