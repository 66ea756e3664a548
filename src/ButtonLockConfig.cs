using UnityEngine;

/// <summary>
/// What locks a stage button: the wave to reach on the previous difficulty.
/// </summary>
public class ButtonLockConfig : ScriptableObject
{
    public int levelReached;
}
