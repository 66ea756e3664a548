using UnityEngine;

//Displays with powerup pickups showing how many times they've been picked up
//and wether they can be again or not.
public class PowerupLevelGauge : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRend;
    [SerializeField] private Pickup pickup;
    [SerializeField] private Sprite[] levelSprites;
    [SerializeField] private float yOffset = 1.5f;

    private void Start()
    {
        ShowLevelGauge();

        //Pickups in ship don't move up when far from player so the gauge is added
        //the opposite to the pickup position in the direction the ship is from player
        //so it's not covered behind the pickup
        if(transform.position.y > 0f)
        {
            transform.localPosition = new Vector3(0f, -yOffset, 0f);
        }

        else
        {
            transform.localPosition = new Vector3(0f, yOffset, 0f);
        }
    }

    private void ShowLevelGauge()
    {
        int level = GetPlayerPowerupLevel();
        spriteRend.sprite = GetLevelGaugeSprite(level);
    }

    private int GetPlayerPowerupLevel()
    {
        switch(pickup.pickupType)
        {
            case Pickup.PickupType.SpeedBoost:
                return PlayerPowerups.speedLevel;

            case Pickup.PickupType.ShieldBoost:
                return PlayerPowerups.shieldLevel;

            case Pickup.PickupType.BeamBoost:
                return PlayerPowerups.beamLevel;

            default:
                Debug.LogError($"Powerup type {pickup.pickupType} not defined.");
                return 0;
        }
    }

    private Sprite GetLevelGaugeSprite(int level)
    {
        // Levels past the last sprite reuse the last one; negative levels are not clamped.
        if (level >= levelSprites.Length)
        {
           level = levelSprites.Length -1;
        }

        return levelSprites[level];
    }
}
