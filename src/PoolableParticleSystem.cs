/*
 * Returns a pooled particle system to its pool once Unity reports it stopped.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class PoolableParticleSystem : Poolable {

   public void OnParticleSystemStopped () {
      ReturnToPool();
   }
}
