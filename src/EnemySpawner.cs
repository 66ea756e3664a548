using System.Collections;
using System.Collections.Generic;
using EggTools;
using UnityEngine;

/// <summary>
/// Spawns each wave's enemies from the pool over time and tracks the live ones. A wave is its kill
/// target plus a few spares; later waves (and harder stages) mix in more enemy kinds and more
/// second-tier enemies. Whether an enemy has a shield is its prefab's to say (Enemy.hasShield
/// with its shield sprite).
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    public static EnemySpawner instance;

    public static bool killingAllEnemies;
    private bool despawningEnemies;

    [Header("Wave Composition")]
    [SerializeField, Tooltip("Enemy kinds in the order they join the waves.")]
    private Poolable.ObjectType[] enemyTypes =
    {
        Poolable.ObjectType.Enemy0_SmallGhost, Poolable.ObjectType.Enemy1_LargeGhost,
        Poolable.ObjectType.Enemy2_Skull, Poolable.ObjectType.Enemy5_Torpedo,
        Poolable.ObjectType.Enemy3_EvilSun, Poolable.ObjectType.Enemy6_Gunner,
        Poolable.ObjectType.Enemy4_Grabber
    };
    [SerializeField] private int wavesPerNewEnemyType = 2;
    [SerializeField, Tooltip("Waves of head start per difficulty step (Normal 1 step, Hard 2).")]
    private int difficultyWaveHeadStart = 2;
    [SerializeField] private int extraEnemiesPerWave = 2;
    [SerializeField] private float tierOneChancePerWave = 0.05f;
    [SerializeField] private float tierOneChanceMax = 0.5f;

    [Header("Timing")]
    [Tooltip("The spawn effect plays this long before its enemy appears.")]
    public float delayBeforeInstantiateEnemy = 0.5f;
    [SerializeField] private float delayBeforeEnemySpawnMin = 0.2f;
    public float delayBeforeEnemySpawnMax = 1f;
    [SerializeField] private float delayBetweenKills = 0.05f;

    [Header("Position")]
    [SerializeField] private float minDistanceFromPlayer = 4f;
    [SerializeField] private float spawnEdgeMargin = 1f;

    private List<Enemy> liveEnemies = new List<Enemy>();
    private Coroutine spawnCoroutine;

    private void Awake()
    {
        instance = this;
        killingAllEnemies = false;
    }

    public void StartWave(int level, int killTarget)
    {
        StopSpawning();
        spawnCoroutine = StartCoroutine(SpawnWaveCoroutine(level, killTarget + extraEnemiesPerWave));
    }

    public void StopSpawning()
    {
        if (spawnCoroutine != null) StopCoroutine(spawnCoroutine);
        spawnCoroutine = null;
    }

    /// <summary>
    /// After the planned count, one more enemy is sent whenever none are left, so the wave can
    /// always be finished.
    /// </summary>
    private IEnumerator SpawnWaveCoroutine(int level, int count)
    {
        int spawned = 0;
        while (true)
        {
            if (spawned >= count && liveEnemies.Count > 0)
            {
                yield return null;
                continue;
            }

            yield return new WaitForSeconds(Random.Range(delayBeforeEnemySpawnMin, delayBeforeEnemySpawnMax));
            Vector3 position = GetSpawnPosition();
            PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXEnemySpawn, position);
            yield return new WaitForSeconds(delayBeforeInstantiateEnemy);
            SpawnEnemy(level, position);
            spawned++;
        }
    }

    private void SpawnEnemy(int level, Vector3 position)
    {
        int wave = level + ((int)App.difficultyConfig.difficulty * difficultyWaveHeadStart);
        int kinds = Mathf.Min(enemyTypes.Length, 1 + (wave / wavesPerNewEnemyType));
        Poolable.ObjectType type = enemyTypes[Random.Range(0, kinds)];

        PoolableEnemy p = PoolManager.instance.SpawnPoolable(type, position) as PoolableEnemy;
        Enemy e = p.enemy;

        int tier = EggHelper.RandomChance(Mathf.Min(tierOneChancePerWave * wave, tierOneChanceMax)) ? 1 : 0;
        // Starts moving away from the player.
        int initialX = (position.x >= Player.instance.t.position.x) ? 1 : -1;
        e.InitialiseEnemy(tier, initialX);

        liveEnemies.Add(e);
    }

    /// <summary>
    /// A random point inside the level (less the margin), retried a few times to keep clear of
    /// the player.
    /// </summary>
    private Vector3 GetSpawnPosition()
    {
        float x = LevelBoundaries.dimensions.x - spawnEdgeMargin;
        float y = LevelBoundaries.dimensions.y - spawnEdgeMargin;
        Vector3 position = Vector3.zero;
        for (int i = 0; i < 10; i++)
        {
            position = new Vector3(Random.Range(-x, x), Random.Range(-y, y), 0f);
            if (Vector2.Distance(position, Player.instance.t.position) >= minDistanceFromPlayer) break;
        }
        return position;
    }

    public void EnemyBecameInactive(Enemy e)
    {
        liveEnemies.Remove(e);
    }

    /// <summary>
    /// Nearest live enemy within range, or null.
    /// </summary>
    public static Enemy GetClosestEnemy(Vector3 position, float range)
    {
        if (instance == null) return null;

        Enemy closest = null;
        float closestDistance = range;
        for (int i = 0; i < instance.liveEnemies.Count; i++)
        {
            float distance = Vector2.Distance(position, instance.liveEnemies[i].t.position);
            if (distance <= closestDistance)
            {
                closest = instance.liveEnemies[i];
                closestDistance = distance;
            }
        }
        return closest;
    }

    /// <summary>
    /// The nuke: kills every live enemy one after another through its own death, so each scores
    /// and counts towards the wave, then checks whether the wave is complete.
    /// </summary>
    public IEnumerator KillAllEnemiesCoroutine()
    {
        killingAllEnemies = true;
        List<Enemy> enemies = new List<Enemy>(liveEnemies);
        for (int i = 0; i < enemies.Count; i++)
        {
            if (!liveEnemies.Contains(enemies[i])) continue;
            enemies[i].Kill();
            yield return new WaitForSeconds(delayBetweenKills);
        }
        killingAllEnemies = false;
        LevelProgression.instance.CheckIfPlayerGotEnoughKillsToCompleteLevel();
    }

    /// <summary>
    /// Stops spawning and sends every live enemy away (no score), one a frame.
    /// </summary>
    public void DespawnAllEnemies()
    {
        StopSpawning();
        StartCoroutine(DespawnAllEnemiesCoroutine());
    }

    private IEnumerator DespawnAllEnemiesCoroutine()
    {
        despawningEnemies = true;
        List<Enemy> enemies = new List<Enemy>(liveEnemies);
        for (int i = 0; i < enemies.Count; i++)
        {
            if (!liveEnemies.Contains(enemies[i])) continue;
            enemies[i].DespawnForLevelTransition();
            yield return null;
        }
        despawningEnemies = false;
    }

    /// <summary>
    /// Safe to call when no spawner exists (e.g. from the title screen).
    /// </summary>
    public static bool DespawningEnemies()
    {
        return instance != null && instance.despawningEnemies;
    }

    /// <summary>
    /// Marks every live enemy that is not in the chain with a helper effect.
    /// </summary>
    public void ShowRemainingEnemyHelpers()
    {
        for (int i = 0; i < liveEnemies.Count; i++)
        {
            Enemy e = liveEnemies[i];
            if (e.IsGrappled() || e.remainingEnemyHelper != null) continue;
            e.remainingEnemyHelper = PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXRemainingEnemyHelper, e.t.position);
        }
    }

    private void LateUpdate()
    {
        for (int i = 0; i < liveEnemies.Count; i++)
        {
            Poolable helper = liveEnemies[i].remainingEnemyHelper;
            if (helper != null) helper.t.position = liveEnemies[i].t.position;
        }
    }
}
