using UnityEngine;
using System.Collections.Generic;

[System.Serializable] public class Pool {
   [Tooltip("Unique Poolable ObjectType key.")]
   public Poolable.ObjectType objectType;
   [Tooltip("Poolable object prefab to instantiate and spawn/despawn.")]
   public Poolable prefab;
   [Tooltip("If defined, the spawned Poolable objects will use this Transform as their parent when instantiated." +
      " Otherwise, if empty, they will use the default automatically-generated container.")]
   public Transform parentOverride;
   [Tooltip("Number of objects to spawn at the start of the level.")]
   public int startSize = 10;
   [Tooltip("Number of additional objects to spawn any time the pool is empty and more are needed.")]
   public int topUpAmount = 10;
}

public class PoolManager : MonoBehaviour {

   public static PoolManager instance;
   private Transform container;
   private Dictionary<Poolable.ObjectType, Queue<Poolable>> poolDictionary;

   [SerializeField] private Pool[] pools;

   [SerializeField] private Poolable.ObjectType halloweenSpecialOriginal;
   [SerializeField] private Poolable.ObjectType halloweenSpecialOverride;

   [Header("Debugging")]
   [SerializeField] private bool debugLogsInEditor = false;

   void Awake () {
      instance = this;

      GameObject containerGO = new GameObject("PoolContainer");
      container = containerGO.transform;

      poolDictionary = new Dictionary<Poolable.ObjectType, Queue<Poolable>>();

      foreach(Pool pool in pools) {
         if(poolDictionary.ContainsKey(pool.objectType)) {
            EditorLogError("Dictionary already contains key: " + pool.objectType);
         }
         else {
            // Queue initialisation
            var objectPool = new Queue<Poolable>();

            // Add to the dictionary
            poolDictionary.Add(pool.objectType, objectPool);

            // Spawn the queue's initial poolable objects
            AddObjectsToPool(pool, objectPool, pool.startSize);
         }
      }
   }

   void AddObjectsToPool (Pool pool, Queue<Poolable> queue, int numberToSpawn) {
      for(int i = 0; i < numberToSpawn; i++) {
         Transform parent;
         if(pool.parentOverride == null) {
            parent = container;
         }
         else {
            parent = pool.parentOverride;
         }

         Poolable p = Instantiate(pool.prefab, Vector3.zero, Quaternion.identity, parent);
         p.gameObject.SetActive(false);
         queue.Enqueue(p);
      }
   }

   void TopUpPool (Poolable.ObjectType objectType) {
      int poolIndex = -1;
      for(int i = 0; i < pools.Length; i++) {
         if(pools[i].objectType == objectType) {
            poolIndex = i;
            break;
         }
      }
      if(poolIndex < 0) {
         EditorLogError("Tried to top up the pool but couldn't find a pool with object type " + objectType);
         return;
      }

      AddObjectsToPool(pools[poolIndex], poolDictionary[objectType], pools[poolIndex].topUpAmount);
   }

   public Poolable SpawnPoolable (Poolable.ObjectType objectType, Vector3 spawnPos) {
      if(App.halloween && objectType == halloweenSpecialOriginal) {
         objectType = halloweenSpecialOverride;
      }
      if(!poolDictionary.ContainsKey(objectType)) {
         EditorLogError("<color=red><b>Pool with ObjectType " + objectType + " doesn't exist.</b></color>" );
         return null;
      }
      if(poolDictionary[objectType].Count <= 0) {
         EditorLog("<color=red><b>Tried to spawn object but pool was empty.</b></color> Consider increasing the pool start size for " + objectType);
         TopUpPool(objectType);
      }

      Poolable p = poolDictionary[objectType].Dequeue();
      p.t.position = spawnPos;
      p.gameObject.SetActive(true);
      p.OnSpawned();

      return p;
   }

   public void DespawnObjectToPool (Poolable p) {
      if(!poolDictionary.ContainsKey(p.poolObjectType)) {
         EditorLogError("Dictionary does not contain object type " + p.poolObjectType + " of poolable object " + p );
         return;
      }

      poolDictionary[p.poolObjectType].Enqueue(p);
      p.OnDespawned();
      p.gameObject.SetActive(false);
   }

#region Debug Editor Logs

   void EditorLog (string log) {
      if(!ShowLogs()) {
         return;
      }
      Debug.Log( log );
   }

   void EditorLogError (string log) {
      if(!ShowLogs()) {
         return;
      }
      Debug.LogError( log );
   }

   bool ShowLogs () {
#if UNITY_EDITOR
      return debugLogsInEditor;
#else
      return false;
#endif
   }

#endregion

}
