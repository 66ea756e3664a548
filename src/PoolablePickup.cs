/*
 * Pooled pickup that reinitialises its pickup component each time it is spawned.
 */
using UnityEngine;

[RequireComponent(typeof(Pickup))]
public class PoolablePickup : Poolable {

   [SerializeField] private Pickup pickup;

   public override void OnSpawned () {
      base.OnSpawned();
      pickup.Initialise();
   }
}
