// Stand-in for Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake (ProCamera2D package): camera shake by preset; warns on an unknown preset, moves nothing.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DShake : MonoBehaviour
    {
        private static ProCamera2DShake instance;

        /// <summary>
        /// Presets 0 hit, 1 grab, 3 pop/death, 4 EMP, 5 nuke are used; 2 is unused.
        /// </summary>
        public int presetCount = 6;

        /// <summary>
        /// The ProCamera2DShake in the scenes, or a new one on its own GameObject if there is none.
        /// </summary>
        public static ProCamera2DShake Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<ProCamera2DShake>() ?? new GameObject("ProCamera2DShake").AddComponent<ProCamera2DShake>();
                }
                return instance;
            }
        }

        public void Shake(int presetIndex)
        {
            if (presetIndex < 0 || presetIndex >= presetCount)
            {
                Debug.LogWarning("No shake preset " + presetIndex);
            }
        }
    }
}
