using UnityEngine;

/// <summary>
/// Bobs the object about the local position it had when enabled, and puts it back when disabled.
/// </summary>
public class SinusoidalWave : MonoBehaviour
{
    /// <summary>
    /// Furthest offset from the rest position, in local units on each axis.
    /// </summary>
    [SerializeField] private Vector3 amplitude = new Vector3(0f, 0.25f, 0f);
    /// <summary>
    /// Full waves per second.
    /// </summary>
    [SerializeField] private float frequency = 1f;
    private Vector3 restPosition;
    private float startTime;

    private void OnEnable()
    {
        restPosition = transform.localPosition;
        startTime = Time.time;
    }

    private void OnDisable()
    {
        transform.localPosition = restPosition;
    }

    private void Update()
    {
        float wave = Mathf.Sin((Time.time - startTime) * frequency * 2f * Mathf.PI);
        transform.localPosition = restPosition + amplitude * wave;
    }
}
