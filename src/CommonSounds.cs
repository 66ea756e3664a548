using UnityEngine;

/// <summary>
/// Menu sounds shared by every screen.
/// </summary>
public class CommonSounds : MonoBehaviour
{
    public static CommonSounds instance;

    public AudioClip menuSubmit;
    public AudioClip menuInvalid;
    public AudioClip menuMove;

    private void Awake()
    {
        instance = this;
    }
}
