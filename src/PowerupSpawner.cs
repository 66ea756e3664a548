/*
 * Spawns sets of three pickups at the corners of a triangle around the world origin. Spawn picks
 * the set, then starts one staggered coroutine per corner. Each coroutine plays a spawn effect and
 * a sound before the pickup is instantiated. When the player takes a powerup, PowerupChosen stops
 * any pending coroutines and raises OnPowerupChosen, which makes the powerups that are still
 * listening expire. The player's health and nuke count decide whether health and nuke pieces can
 * be in the set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerupSpawner : MonoBehaviour
{
    public static PowerupSpawner instance;

    public delegate void PowerupChosenAction();

    /// <summary>
    /// Static, so listeners stay subscribed to the event itself, whichever spawner is current.
    /// </summary>
    public static event PowerupChosenAction OnPowerupChosen;

    [SerializeField] private AudioClip soundOnSpawn;

    [SerializeField, Range(0f, 1f)]
    private float chanceToSpawnHealthWhenNotFull = 0.5f;

    [SerializeField, Tooltip("The size of the triangle shape the powerups spawn in.")]
    private float triangleSize = 6f;

    [SerializeField] private float triangleSpawnDelay = 0.1f;

    [SerializeField] private List<Pickup.PickupType> defaultList;

    private Vector3[] multipleSpawnPositions;

    /// <summary>
    /// Sets the size of every set, the corner array and the spawn loop, so all three must stay in
    /// step.
    /// </summary>
    private const int numberToSpawn = 3;
    private Coroutine spawningPowerupsCoroutine;

    void Awake()
    {
        instance = this;
        // The corners form an equilateral triangle with side 2 × triangleSize. With size 6, y is
        // about 5.196, giving (6, 5.196), (0, −5.196) and (−6, 5.196), and each pair of corners
        // lies 12 apart.
        float y = 0.5f * (Mathf.Sqrt(3f) * triangleSize);
        multipleSpawnPositions = new Vector3[numberToSpawn];
        multipleSpawnPositions[0] = new Vector3(triangleSize, y, 0f);
        multipleSpawnPositions[1] = new Vector3(0f, -y, 0f);
        multipleSpawnPositions[2] = new Vector3(-triangleSize, y, 0f);
    }

    public void Spawn()
    {
        // Cancels a set still spawning, so a new call never mixes two sets.
        StopAllCoroutines();

        Pickup[] setToSpawn = GetSetToSpawn();
        for (int i = 0; i < numberToSpawn; i++)
        {
            // Corners start 0, 0.1 and 0.2 seconds apart with the default delay.
            float delay = triangleSpawnDelay * i;
            spawningPowerupsCoroutine =
                StartCoroutine(SpawnPowerupCoroutine(setToSpawn[i],
                                                     multipleSpawnPositions[i],
                                                     delay));
        }
    }

    private IEnumerator SpawnPowerupCoroutine(Pickup powerup,
                                              Vector3 spawnPos, float delay)
    {
        yield return new WaitForSeconds(delay);

        CommonFX.instance.AddFX_PowerupSpawn(spawnPos, powerup.fxColour);
        // The pickup appears after one full lifetime of the second spawn-effect setting, with the
        // sound halfway through. That setting must exist at index 1.
        yield return new WaitForSeconds(
            CommonFX.instance.powerupSpawn.settings[1].lifetime * 0.5f);

        CameraController.soundPlayer.PlayClipOneShot(soundOnSpawn, 1f);
        yield return new WaitForSeconds(
            CommonFX.instance.powerupSpawn.settings[1].lifetime * 0.5f);

        // Positions are used as world coordinates, not relative to the spawner.
        Instantiate(powerup, spawnPos, Quaternion.identity);
    }

    public void PowerupChosen()
    {
        // Stops corners that haven't yet been instantiated, so they never appear once a powerup is
        // taken.
        StopAllCoroutines();
        OnPowerupChosen?.Invoke();
    }

    private Pickup[] GetSetToSpawn()
    {
        Pickup[] newSet = new Pickup[numberToSpawn];
        //Replace one of set with health if health isn't max or critical
        if (HealthShouldSpawnInSet())
        {
            newSet[0] = GetPickupPrefabFromPickupType(Pickup.PickupType.HealthHeart);
        }

        // A working copy, so entries can be removed from it without changing defaultList.
        List<Pickup.PickupType> spawnableTypes = new List<Pickup.PickupType>();
        foreach (Pickup.PickupType type in defaultList)
        {
            spawnableTypes.Add(type);
        }

        if (NukeShouldBePossibleToSpawn())
        {
            spawnableTypes.Add(Pickup.PickupType.NukePiece);
        }
        //Fill the rest of the set with random items from Spawnable types.
        for (int i = 0; i < numberToSpawn; i++)
        {
            // Skips the slot already filled with health.
            if (newSet[i] != null)
            {
                continue;
            }
            //Get type/index
            int typeIndex = Random.Range(0, spawnableTypes.Count);
            Pickup.PickupType pickupType = spawnableTypes[typeIndex];

            //Set/Remove from spawnable types
            newSet[i] = GetPickupPrefabFromPickupType(pickupType);
            // Removing the chosen type prevents repeats within one set. The list must hold at
            // least as many types as there are empty slots, otherwise the index into the emptied
            // list is out of range.
            spawnableTypes.RemoveAt(typeIndex);
        }

        return newSet;
    }

    private Pickup GetSinglePowerupToSpawn()
    {
        //Create list of spawnable powerups as PickupTypes
        List<Pickup.PickupType> defaultSpawnables = new List<Pickup.PickupType>();
        foreach (Pickup.PickupType type in defaultList)
        {
            defaultSpawnables.Add(type);
        }

        //Add extra spawnables
        if (!Player.instance.HasMaxHealth())
        {
            defaultSpawnables.Add(Pickup.PickupType.HealthHeart);
        }

        if (Player.instance.HealthIsCritical())
        {
            defaultSpawnables.Add(Pickup.PickupType.HealthHeart);
        }

        //Get random type/index
        int index = UnityEngine.Random.Range(0, defaultSpawnables.Count);
        Pickup.PickupType pickupType = defaultSpawnables[index];

        //Get typed pickup prefab
        return GetPickupPrefabFromPickupType(pickupType);
    }

    private Pickup[] GetPowerupSet()
    {
        Pickup[] powerupSet = new Pickup[numberToSpawn];

        //Set three randomly from default (unless health)
        for (int i = 0; i < numberToSpawn; i++)
        {
            Pickup.PickupType type = defaultList[Random.Range
                                                (0, defaultList.Count)];
            powerupSet[i] = GetPickupPrefabFromPickupType(type);
        }
        return powerupSet;
    }

    private Pickup GetPickupPrefabFromPickupType(Pickup.PickupType p)
    {
        switch (p)
        {
            case Pickup.PickupType.HealthHeart:
                return CommonPrefabs.instance.pickupHealthHeart;

            case Pickup.PickupType.SpeedBoost:
                return CommonPrefabs.instance.pickupSpeedBoost;

            case Pickup.PickupType.ShieldBoost:
                return CommonPrefabs.instance.pickupShieldBoost;

            case Pickup.PickupType.BeamBoost:
                return CommonPrefabs.instance.pickupBeamBoost;

            case Pickup.PickupType.NukePiece:
                return CommonPrefabs.instance.pickupNukePiece;

            // NONE, EnergyPellet, Coin and ShieldRestock log an error and return null, which
            // Spawn's coroutine then receives as the prefab.
            default:
                Debug.LogError($"Unassigned powerup type: {p}");
                return null;
        }
    }

    private bool HealthShouldSpawnInSet()
    {
        // A critical player always gets health; one who is only hurt gets it by chance.
        if (Player.instance.HealthIsCritical())
        {
            return true;
        }
        if (!Player.instance.HasMaxHealth() && EggTools.EggHelper.RandomChance(chanceToSpawnHealthWhenNotFull))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A nuke piece can join the pool only while the player is below the maximum nukes.
    /// </summary>
    private bool NukeShouldBePossibleToSpawn()
    {
        if (Player.instance.cNuke.PlayerHasMaxNukes())
        {
            return false;
        }
        return true;
    }
}
