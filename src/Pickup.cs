/*
 * Runs a pickup from spawn to removal. It may first wait out a delay with its collider off and
 * flashing. It can then be collected until its active time runs out, and it flashes again after
 * part of that time. When time runs out it expires with an effect. Touching it hands it to the
 * player's powerups and removes it by deactivating, destroying or returning it to its pool.
 * Powerup pickups subscribe to the spawner's chosen event, so taking one powerup makes the others
 * still listening expire.
 */
using UnityEngine;
using EggTools;

public class Pickup : MonoBehaviour
{
    public enum PickupType { NONE, EnergyPellet, HealthHeart, SpeedBoost,
                             ShieldBoost, Coin, BeamBoost, NukePiece,
                             ShieldRestock}

    private enum DespawnBehaviour { Deactivate, Destroy, ReturnToPool }

    [SerializeField] private float delayBeforeCollectible;

    /// <summary>
    /// Seconds from Initialise until the pickup expires. The collectible delay counts inside this
    /// span, so with a delay of 1 and 6 here the pickup can be taken from 1s to 6s.
    /// </summary>
    [SerializeField] private float activeTime = 6f;

    /// <summary>
    /// The fraction of activeTime after which the near-expiry flash starts. With 6 and 0.5 it
    /// flashes from 3s and expires at 6s.
    /// </summary>
    [SerializeField]
    private float flashTimeFraction = 0.5f;

    /// <summary>
    /// The time at which a delayed pickup turns its collider on. It is read only while collectable
    /// is false.
    /// </summary>
    private float collectableTime;
    private bool collectable = true;

    [SerializeField] private FlashSpriteRenderer cFlashSprite;
    [SerializeField] private FlashSpriteRenderer cFlashSpriteRainbow;
    [SerializeField] private bool showEffectsOnExpire = true;
    [SerializeField] private Transform effectsOnExpire;
    [SerializeField] private Shimmer shimmer;
    [SerializeField] private bool isPowerup;
    public Color fxColour;
    public string popupTextLocKey;

    public PickupType pickupType;
    [SerializeField] private DespawnBehaviour despawnBehaviour;
    [SerializeField] private Poolable poolable;

    [SerializeField] private Collider2D cCollider;

    private float startTime;
    private void Start()
    {
        Initialise();
    }

    public void Initialise()
    {
        // Both the flash point and the expiry are measured from this time.
        startTime = Time.time;
        shimmer.spriteRenderer.color = fxColour;
        shimmer.spriteRenderer.enabled = true;
        SetNearExpiryEffectsActive(false);
        SetInitiallyCollectable();
    }

    private void SetInitiallyCollectable()
    {
        //This check can be removed to clean up if it's possible to always have
        //a delay in pellet collection from the start
        if(delayBeforeCollectible > 0f)
        {
            // The collider stays off until collectableTime, so nothing can collect the pickup
            // during the delay, and the flash sprite shows throughout it.
            collectableTime = Time.time + delayBeforeCollectible;
            cCollider.enabled = false;
            cFlashSprite.enabled = true;
            collectable = false;
            SpawnExpireEffects();
        }
        else
        {
            collectable = true;
            cFlashSprite.enabled = false;
            cCollider.enabled = true;
        }
    }

    private void OnEnable()
    {
        if(isPowerup)
        {
            // Subscribed while enabled, so a deactivated or destroyed powerup no longer expires
            // when another one is chosen.
            PowerupSpawner.OnPowerupChosen += Expire;
        }
    }

    private void OnDisable()
    {
        if(isPowerup)
        {
            PowerupSpawner.OnPowerupChosen -= Expire;
        }
    }

    private void Update()
    {
        // During the delay each frame checks the clock. The first frame past collectableTime makes
        // the pickup collectable and carries on with the expiry checks.
        if (!collectable && !CheckInitialCollectableTime())
        {
            return;
        }

        if (Time.time < startTime + (activeTime * flashTimeFraction))
        {
            return;
        }
        // The enabled check keeps the near-expiry effects from being switched on again on every
        // later frame.
        if(cFlashSprite.enabled == false)
        {
            SetNearExpiryEffectsActive(true);
        }

        // Expiry is checked after the flash step, so a pickup with a fraction of 1 reaches both on
        // the same frame.
        if(Time.time >= startTime + activeTime)
        {
            Expire();
            return;
        }
    }

    private bool CheckInitialCollectableTime()
    {
        if (Time.time < collectableTime)
        {
            return false;
        }

        collectable = true;
        cCollider.enabled = true;
        cFlashSprite.enabled = false;
        cFlashSprite.SetComponentsActive(true);

        return true;
    }

    private void SetNearExpiryEffectsActive(bool active)
    {
        cFlashSprite.enabled = active;
        cFlashSpriteRainbow.enabled = active;
    }

    private void Expire()
    {
        SpawnExpireEffects();
        Despawn();
    }

    private void Despawn()
    {
        switch(despawnBehaviour)
        {
            case DespawnBehaviour.Destroy:
                // Disabled now, as Destroy waits for the frame's end, so OnDisable unsubscribes at once.
                gameObject.SetActive(false);
                Destroy(gameObject);
                break;
            case DespawnBehaviour.Deactivate:
                gameObject.SetActive(false);
                break;
            case DespawnBehaviour.ReturnToPool:
                poolable.ReturnToPool();
                break;
        }
    }

    /// <summary>
    /// Spawns the pooled expire effect at the pickup's position. It is used both at expiry and at
    /// the start of a collectible delay.
    /// </summary>
    private void SpawnExpireEffects()
    {
        if(!showEffectsOnExpire)
        {
            return;
        }

        PoolManager.instance.SpawnPoolable(Poolable.ObjectType.PowerupExpire,
                                                               transform.position);
    }

    /// <summary>
    /// Any trigger collider that enters hands the pickup over. Despawn runs before PowerupChosen,
    /// so when Despawn deactivates this object, OnDisable has already removed its Expire handler
    /// and only the other powerups expire.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D c)
    {
        Player.instance.cPowerups.AcquirePickup(this);
        Despawn();

        if (isPowerup)
        {
            PowerupSpawner.instance.PowerupChosen();
        }
    }
}
