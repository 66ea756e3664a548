using UnityEngine;

/// <summary>
/// Shared FlatFX emitters for effects that have no owner of their own.
/// </summary>
public class CommonFX : MonoBehaviour
{
    public static CommonFX instance;

    public FlatFX powerupSpawn;
    [SerializeField] private FlatFX knockbackImpact;

    private void Awake()
    {
        instance = this;
    }

    public void AddFX_KnockbackImpact(Vector3 position)
    {
        knockbackImpact.AddEffect(position, 0);
    }

    /// <summary>
    /// Plays every setting of the powerup spawn effect, tinted to the powerup's colour.
    /// </summary>
    public void AddFX_PowerupSpawn(Vector3 position, Color colour)
    {
        for (int i = 0; i < powerupSpawn.settings.Length; i++)
        {
            powerupSpawn.settings[i].start.innerColor = colour;
            powerupSpawn.settings[i].start.outerColor = colour;
            powerupSpawn.settings[i].end.innerColor = colour;
            powerupSpawn.settings[i].end.outerColor = colour;
            powerupSpawn.AddEffect(position, i);
        }
    }
}
