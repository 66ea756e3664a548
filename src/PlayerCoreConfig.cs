using UnityEngine;

/// <summary>
/// Core mod: the robot's health and speed.
/// </summary>
public class PlayerCoreConfig : PlayerModConfigBase
{
    public int maxHealth = 3;
    public float globalSpeedMultiplier = 1f;
}
