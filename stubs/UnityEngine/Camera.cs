// Stand-in for UnityEngine.Camera (Unity engine): an orthographic 2D camera of 1920x1080 pixels and orthographicSize 5.4, centred on its transform, for world/screen mapping.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_OrthographicSize = 5.4f;

        /// <summary>
        /// The first active, enabled camera tagged "MainCamera"; failing that, the first active,
        /// enabled camera.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Object found in Engine.FindActive(typeof(Camera)))
                {
                    Camera camera = (Camera)found;
                    if (!camera.enabled)
                    {
                        continue;
                    }
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                    first = first ?? camera;
                }
                return first;
            }
        }

        public int pixelWidth
        {
            get { return 1920; }
        }

        public int pixelHeight
        {
            get { return 1080; }
        }

        private float PixelsPerUnit
        {
            get { return pixelHeight / (2f * m_OrthographicSize); }
        }

        /// <summary>
        /// Pixels from the bottom-left corner; z is the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3((position.x - centre.x) * PixelsPerUnit + pixelWidth / 2f,
                (position.y - centre.y) * PixelsPerUnit + pixelHeight / 2f,
                position.z - centre.z);
        }
    }
}
