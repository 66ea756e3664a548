using UnityEngine;

/// <summary>
/// Battery mod: energy capacity, regeneration and the cost of popping a chain.
/// </summary>
public class PlayerBatteryConfig : PlayerModConfigBase
{
    [Tooltip("Each cell holds PlayerEnergy.energyPerCell energy.")]
    public int energyCells = 5;
    public float globalEnergyRegenMultiplier = 1f;
    public float energyToBreakChain = 40f;
    public Sprite energyGaugeSprite;
}
