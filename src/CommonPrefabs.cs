using UnityEngine;

/// <summary>
/// Powerup prefabs that the powerup spawner instantiates.
/// </summary>
public class CommonPrefabs : MonoBehaviour
{
    public static CommonPrefabs instance;

    public Pickup pickupHealthHeart;
    public Pickup pickupSpeedBoost;
    public Pickup pickupShieldBoost;
    public Pickup pickupBeamBoost;
    public Pickup pickupNukePiece;

    private void Awake()
    {
        instance = this;
    }
}
