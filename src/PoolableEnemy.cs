/*
 * Pooled wrapper that exposes the enemy component on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(Enemy))]
public class PoolableEnemy : Poolable {

   public Enemy enemy;
}
