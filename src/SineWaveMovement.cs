using UnityEngine;

// DEPRECATED
// - Replace with SinusoidalWave.cs

public class SineWaveMovement : MonoBehaviour {
	private void Start () {
	}

	private void Update () {
	}
}
