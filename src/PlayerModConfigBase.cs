using UnityEngine;

/// <summary>
/// What every robot mod has: its name, its shop price and how it unlocks.
/// </summary>
public abstract class PlayerModConfigBase : ScriptableObject
{
    public string friendlyName_LocKey;
    public int price;
    [Tooltip("None means no achievement is needed to buy it.")]
    public Achievement achievementRequirement;
    [Tooltip("Owned from the start (used when the save has no entry).")]
    public bool unlockedAutomatically;
}
