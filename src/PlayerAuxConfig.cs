using UnityEngine;

/// <summary>
/// Aux mod: multipliers on grab range and stun time, and extra nukes at the start.
/// </summary>
public class PlayerAuxConfig : PlayerModConfigBase
{
    public float grappleGrabRange = 1f;
    public float stunDuration = 1f;
    public int additionalNukes;
}
