/*
 * Pooled wrapper that exposes the bullet component on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(Bullet))]
public class PoolableBullet : Poolable {

   public Bullet bullet;
}
