/*
 * Adds the background camera scene and the first stage background scene at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestLoadBackground : MonoBehaviour {

   void Start () {
      SceneManager.LoadScene("BG_Camera", LoadSceneMode.Additive);
      SceneManager.LoadScene("BG_Stage1", LoadSceneMode.Additive);
   }
}
