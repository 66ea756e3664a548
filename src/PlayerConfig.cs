/*
 * Holds plain tuning numbers as a ScriptableObject asset, with no logic of its own; the Header
 * attributes only group the fields in the inspector.
 */
using UnityEngine;

/// <summary>
/// The robot's base tuning, before the equipped mods scale it.
/// </summary>
public class PlayerConfig : ScriptableObject
{
    [Header("Movement")]
    public float speedNormal = 7f;
    public float speedDash = 14f;
    public float dashEnergyPerSecond = 40f;

    [Header("Energy")]
    public float energyRegenWhenMoving = 8f;
    public float energyRegenWhenStationary = 16f;
    /// <summary>
    /// A factor rather than an amount: at the default 1.5, a regen of 16 would become 24.
    /// </summary>
    public float energyRegenMultiplierWhenNothingGrappled = 1.5f;
    public float energyGainFromSmallBullets = 5f;
    public float energyGainFromLargeBullets = 10f;
    public float energyGainFromBatteries = 20f;

    [Header("Grapple")]
    public float grappleGrabRange = 6f;
    public float stunDurationOnGrapple = 5f;
    [Tooltip("Stun added after a knockback slide.")]
    public float stunDuration = 2f;

    [Header("Items")]
    public int startNukes = 1;
    public int maxNukes = 3;
    public int nukePickupsPerNuke = 3;
    public int maxShields = 3;
}
