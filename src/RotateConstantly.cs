/*
 * Spins the object every frame by rotation degrees per second on each axis, optionally scaled by
 * the background's time scale; for example, z = 1 with a scale of 2 turns 2 degrees per second.
 */
using UnityEngine;

public class RotateConstantly : MonoBehaviour {

   public Vector3 rotation = new Vector3(0f, 0f, 1f);
   public Space space;
   [SerializeField] private bool resetRotationOnEnable = false;
   public bool useScaledBackgroundTime = true;
   [HideInInspector]
   public Vector3 initialRotation;

   void Awake () {
      initialRotation = rotation;
   }

   void OnEnable () {
      if(resetRotationOnEnable) {
         transform.rotation = Quaternion.identity;
      }
   }

   void Update () {
      float timeDelta = Time.deltaTime;
      if(useScaledBackgroundTime) {
         timeDelta *= BackgroundController.instance.backgroundTimeScale;
      }
      transform.Rotate( rotation.x * timeDelta, rotation.y * timeDelta, rotation.z * timeDelta, space );
   }
}
