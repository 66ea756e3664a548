/*
 * Shows the configured platform's enum name in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestShowPlatform : MonoBehaviour {

   void Start () {
      GetComponent<Text>().text = App.appConfig.platform.ToString();
   }
}
