using UnityEngine;

/// <summary>
/// One achievement's text, icons, threshold and Game Jolt trophy.
/// </summary>
public class AchievementConfig : ScriptableObject
{
    public Achievement achievement;
    public string nameLocKey;
    public string descriptionLocKey;
    public Sprite iconUnlocked;
    public Sprite iconLocked;

    [Tooltip("The value to reach, for achievements tried against a value (a count, a wave or a score). 0 for the others.")]
    public int requirement;

    [Tooltip("0 means no trophy.")]
    public int gameJoltTrophyID;
}
