using System.Collections.Generic;
using EggTools;
using UnityEngine;

/// <summary>
/// Fires an enemy's bullets from the pool, one aimed shot or a radial ring, and keeps track of
/// them so they can all be destroyed when the enemy dies or is stunned.
/// </summary>
public class ShootBaseEnemy : MonoBehaviour
{
    private Bullet.BulletSize bulletSize;
    private bool radialShot;
    private int radialBullets;

    private List<Bullet> bullets = new List<Bullet>();

    public void Initialise(Bullet.BulletSize _bulletSize, bool _radialShot, int _radialBullets)
    {
        bulletSize = _bulletSize;
        radialShot = _radialShot;
        radialBullets = _radialBullets;
        enabled = true;
    }

    public Vector2 GetDirectionToPlayer()
    {
        return EggHelper.GetDirectionBetweenPoints2D(transform.position, Player.instance.t.position, true);
    }

    /// <summary>
    /// A radial shot spreads its bullets evenly around the circle, starting from direction.
    /// Does nothing while disabled (stunned).
    /// </summary>
    public void Shoot(Vector2 direction)
    {
        if (!enabled) return;

        if (!radialShot)
        {
            FireBullet(direction);
            return;
        }

        float startAngle = Mathf.Atan2(direction.y, direction.x);
        float step = (Mathf.PI * 2f) / radialBullets;
        for (int i = 0; i < radialBullets; i++)
        {
            float angle = startAngle + (step * i);
            FireBullet(new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)));
        }
    }

    private void FireBullet(Vector2 direction)
    {
        Poolable.ObjectType type = (bulletSize == Bullet.BulletSize.Large) ? Poolable.ObjectType.BulletLarge : Poolable.ObjectType.BulletSmall;
        PoolableBullet p = PoolManager.instance.SpawnPoolable(type, transform.position) as PoolableBullet;
        p.bullet.Initialise(direction, this);
        bullets.Add(p.bullet);
    }

    public void BulletDespawned(Bullet b)
    {
        bullets.Remove(b);
    }

    public void DestroyAllBullets()
    {
        List<Bullet> toDestroy = new List<Bullet>(bullets);
        bullets.Clear();
        for (int i = 0; i < toDestroy.Count; i++)
        {
            toDestroy[i].Kill();
        }
    }
}
