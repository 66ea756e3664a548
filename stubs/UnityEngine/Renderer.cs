// Stand-in for UnityEngine.Renderer (Unity engine): the base of drawn components; keeps enabled and its own material, draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        private Material m_Material;
        private int m_MaterialOwnerId;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// This renderer's own material, made on first use; a clone makes its own rather than
        /// sharing the original's.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Material == null || m_MaterialOwnerId != GetInstanceID())
                {
                    m_Material = new Material();
                    m_MaterialOwnerId = GetInstanceID();
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                m_MaterialOwnerId = GetInstanceID();
            }
        }
    }
}
