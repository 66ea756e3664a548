using UnityEngine;
using UnityEngine.Events;

public class SkipDelays : MonoBehaviour {

   [SerializeField] private UnityEvent onSkip;

   void SetSkipAllowed (bool allowed) {
      ControllerMapEnabling.SetMapEnabled_SkipDelays( allowed );
      // Disable the script after use so that the map isn't disabled and then enabled again within the same frame.
      // Reactivating the script will re-enable the map.
      if(!allowed) {
         enabled = false;
      }
   }

   void OnEnable () {
      SetSkipAllowed(true);
   }

   void OnDisable () {
      SetSkipAllowed(false);
   }

   void Update () {
      if(App.reinput.GetButtonDown("SkipDelays")) {
         onSkip.Invoke();
         // One skip per enable. Disabling turns the skip map off until the component is enabled
         // again.
         SetSkipAllowed(false);
         return;
      }
   }
}
