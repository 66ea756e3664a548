// Stand-in for UnityEngine.TrailRenderer (Unity engine): keeps its colour gradient, draws nothing.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        [SerializeField] private Gradient m_ColorGradient = new Gradient();

        public Gradient colorGradient
        {
            get { return m_ColorGradient; }
            set { m_ColorGradient = value; }
        }
    }
}
