using UnityEngine;

/// <summary>
/// The nuke's mushroom cloud; Explode plays its animation.
/// </summary>
public class MushroomCloud : MonoBehaviour
{
    public static MushroomCloud instance;

    [SerializeField] private Animation cAnimation;

    private void Awake()
    {
        instance = this;
    }

    public void Explode()
    {
        cAnimation.gameObject.SetActive(true);
        cAnimation.Play();
    }
}
