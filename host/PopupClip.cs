// Stand-in for a HUD popup's animation clip (Unity editor asset): the clip plays each time the object is switched on, and its last key switches the object off again.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// On what the game shows but never hides (the powerup name, the full-wave bonus, the mushroom
    /// cloud): it goes away by itself once its clip has played (game time).
    /// </summary>
    public class PopupClip : MonoBehaviour
    {
        [SerializeField] private float length = 2f;
        private float endTime;

        private void OnEnable()
        {
            endTime = Time.time + length;
        }

        private void Update()
        {
            if (Time.time >= endTime)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
