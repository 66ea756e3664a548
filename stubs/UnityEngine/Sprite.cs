// Stand-in for UnityEngine.Sprite (Unity engine): a named picture asset with a pixel rectangle; the host makes blank ones as placeholders for art.
namespace UnityEngine
{
    public class Sprite : Object
    {
        [SerializeField] private Rect m_Rect = new Rect(0f, 0f, 32f, 32f);

        public Rect rect
        {
            get { return m_Rect; }
        }
    }
}
