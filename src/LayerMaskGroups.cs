using UnityEngine;

/// <summary>
/// Layer masks shared by casts, built from the project's layer names.
/// </summary>
public static class LayerMaskGroups
{
    /// <summary>
    /// What the grapple beam can cross: enemies, enemy bullets and the world.
    /// </summary>
    public static readonly LayerMask layerMask_EnemiesEnemyBulletsWorld = LayerMask.GetMask("Enemies", "EnemyBullets", "World");
}
