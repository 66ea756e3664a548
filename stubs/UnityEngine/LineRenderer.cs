// Stand-in for UnityEngine.LineRenderer (Unity engine): keeps its points, widths and colours, draws nothing.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_Positions = new Vector3[2];
        [SerializeField] private float m_StartWidth = 1f;
        [SerializeField] private float m_EndWidth = 1f;
        [SerializeField] private Gradient m_ColorGradient = new Gradient();

        /// <summary>
        /// Resizing keeps the points that remain.
        /// </summary>
        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, value); }
        }

        /// <summary>
        /// An index outside the points throws here; Unity instead logs an error and leaves the line
        /// unchanged.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }

        public float startWidth
        {
            get { return m_StartWidth; }
            set { m_StartWidth = value; }
        }

        public float endWidth
        {
            get { return m_EndWidth; }
            set { m_EndWidth = value; }
        }

        public Gradient colorGradient
        {
            get { return m_ColorGradient; }
            set { m_ColorGradient = value; }
        }

        /// <summary>
        /// The gradient's colour at 0; setting it makes a two-key gradient with endColor.
        /// </summary>
        public Color startColor
        {
            get { return m_ColorGradient.Evaluate(0f); }
            set { SetEnds(value, endColor); }
        }

        public Color endColor
        {
            get { return m_ColorGradient.Evaluate(1f); }
            set { SetEnds(startColor, value); }
        }

        private void SetEnds(Color start, Color end)
        {
            Gradient gradient = new Gradient();
            gradient.SetKeys(new[] { new GradientColorKey(start, 0f), new GradientColorKey(end, 1f) },
                new[] { new GradientAlphaKey(start.a, 0f), new GradientAlphaKey(end.a, 1f) });
            m_ColorGradient = gradient;
        }
    }
}
