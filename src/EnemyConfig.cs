using UnityEngine;

/// <summary>
/// One enemy kind's base values; tierModifiers and spriteColours are indexed by tier.
/// </summary>
public class EnemyConfig : ScriptableObject
{
    public EnemyTierConfig[] tierModifiers;
    public Color[] spriteColours;
    public int points = 10;
    public float moveSpeed = 2f;

    [Header("Shooting")]
    public float shootDelay = 3f;
    public int volleyCount = 1;
    public float volleyDelay = 0.2f;
    public bool aimEveryBulletInVolley;
    public Bullet.BulletSize bulletSize;
    public bool radialShot;
    public int radialBullets = 8;
}
