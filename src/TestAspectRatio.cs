/*
 * Toggles between 1280x720 windowed and 1920x1080 fullscreen once at start and again on each F3
 * press.
 */
using UnityEngine;

public class TestAspectRatio : MonoBehaviour {

   public Vector2Int test;

   void Start () {
      Toggle();
   }

   void Update () {
      if(Input.GetKeyDown(KeyCode.F3)) {
         Toggle();
      }
   }

   void SetRes () {
      Screen.SetResolution(test.x, test.y, Screen.fullScreenMode);
   }

   void Toggle () {
      if(Screen.fullScreen) {
         Screen.SetResolution(1280, 720, false);
      }
      else {
         Screen.SetResolution(1920, 1080, true);
      }
   }
}
