/*
 * Base class for objects that PoolManager recycles. It caches the transform, tracks whether the
 * object is out of the pool, and logs an error on a second spawn or despawn in a row. ReturnToPool
 * hands the object back to the manager only while it is spawned, so repeated calls do nothing.
 */
using UnityEngine;

public class Poolable : MonoBehaviour {

   public enum ObjectType {
      NULL = 0,
      BulletSmall = 1,
      BulletLarge = 2,
      FXBulletDeathSmall = 3,
      FXBulletDeathLarge = 4,
      FXEnemyDeath = 5,
      FXEnemySpawn = 6,
      FXEnergyGain = 7,
      FXCoinAcquire = 8,
      PickupBattery = 9,
      PickupCoin = 10,
      PowerupExpire = 11,
      ScorePopup = 12,
      Enemy0_SmallGhost = 13,
      Enemy1_LargeGhost = 14,
      Enemy2_Skull = 15,
      Enemy3_EvilSun = 16,
      Enemy4_Grabber = 17,
      Enemy5_Torpedo = 18,
      Enemy6_Gunner = 19,

      PickupShield = 20,
      FXShieldGain = 21,

      FXEnemyDespawn = 22,
      FXRemainingEnemyHelper = 23,

      Enemy0_Pumpkin = 24,
   }
   /// <summary>
   /// Must match the pool's key, since despawning uses it to pick the queue.
   /// </summary>
   public ObjectType poolObjectType;

   private bool spawned;

   [HideInInspector]
   public Transform t;

   void Awake () {
      t = transform;
   }

   public virtual void OnSpawned () {
      if(spawned) {
         Debug.LogError( gameObject.name + " - already spawned", this );
      }
      spawned = true;
   }

   public virtual void OnDespawned () {
      if(!spawned) {
         Debug.LogError( gameObject.name + " - already despawned", this );
      }
      spawned = false;
   }

   public virtual void ReturnToPool () {
      if(!spawned) {
         return;
      }
      PoolManager.instance.DespawnObjectToPool(this);
   }
}
