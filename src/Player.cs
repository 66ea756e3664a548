/*
 * Runs the player character, reached through a static instance. Awake caches the sibling
 * components. Start loads the equipped core, battery and aux configs and sets health from the
 * core. Damage, healing and death go through this class. Damage is ignored while any invincibility
 * request is open. A hit opens one request, and CheckHitRecovery closes it after
 * hitRecoveryInvincibleTime. Other callers must pair InvincibleRequestStart with
 * InvincibleRequestEnd. LateUpdate feeds the low health and low battery flags to the animator each
 * frame.
 */
using UnityEngine;

public class Player : Character
{
    /// <summary>
    /// Set in Awake, so the last Player to wake is the one other classes reach.
    /// </summary>
    public static Player instance;

    [Header("Player")]
    public PlayerConfig config;
    [HideInInspector] public PlayerCoreConfig coreConfig;
    [HideInInspector] public PlayerBatteryConfig batteryConfig;
    [HideInInspector] public PlayerAuxConfig auxConfig;
    private float recoveringFromHit_EndTime;
    private bool recoveringFromHit;
    /// <summary>
    /// The count of open invincibility requests. While it is above zero, Damage returns early and
    /// the sprite keeps flashing.
    /// </summary>
    private int invincibilityRequests;
    [SerializeField] private float hitPauseDuration = 0.5f;
    [SerializeField] private float hitRecoveryInvincibleTime = 3f;

    [Header("Components")]
    [SerializeField] private FlashSpriteRenderer flashSprite;
    [SerializeField] private Transform fxParent;
    [SerializeField] private FlatFX fxDamage;
    [SerializeField] private FlatFX fxDeath;
    [HideInInspector] public Animator cAnimator;
    [HideInInspector] public PlayerMove cMove;
    [HideInInspector] public PlayerEnergy cEnergy;
    [HideInInspector] public PlayerGrapple cGrapple;
    [HideInInspector] public PlayerGrappleSprite cGrappleSprite;
    [HideInInspector] public PlayerShield cShield;
    [HideInInspector] public PlayerNuke cNuke;
    [HideInInspector] public PlayerPowerups cPowerups;

    [Header("Audio")]
    [SerializeField] private AudioClip[] playerSoundsOnDamage;

    protected override void Awake()
    {
        // The static instance and the cached components are set before base.Awake runs.
        instance = this;

        cAnimator = GetComponent<Animator>();
        cMove = GetComponent<PlayerMove>();
        cEnergy = GetComponent<PlayerEnergy>();
        cGrapple = GetComponent<PlayerGrapple>();
        cGrappleSprite = GetComponent<PlayerGrappleSprite>();
        cShield = GetComponent<PlayerShield>();
        cNuke = GetComponent<PlayerNuke>();
        cPowerups = GetComponent<PlayerPowerups>();

        base.Awake();
    }

    protected override void Start()
    {
        coreConfig = RobotMods.instance.GetEquippedCore();
        batteryConfig = RobotMods.instance.GetEquippedBattery();
        auxConfig = RobotMods.instance.GetEquippedAux();

        // Health starts at the equipped core's maximum, so the configs must be read before this
        // line.
        health = coreConfig.maxHealth;
        HealthDisplay.instance.Initialise();
        cShield.UpdateHUD();
        cNuke.UpdateHUD();
        ControllerMapEnabling.SetMapEnabled_Gameplay(true);
    }

    private void Update()
    {
        CheckHitRecovery();
    }

    private void LateUpdate()
    {
        cAnimator.SetBool("lowHealth", HealthIsCritical());
        cAnimator.SetBool("lowBattery", !cGrapple.HasEnoughEnergyToAttack());
    }

    private void CheckHitRecovery()
    {
        if (!recoveringFromHit)
        {
            return;
        }

        // Recovery ends on the first frame at or after the end time. For example, a hit at 10s
        // with 3s of recovery time closes its request at 13s.
        if (Time.time < recoveringFromHit_EndTime)
        {
            return;
        }

        recoveringFromHit = false;
        InvincibleRequestEnd();
    }

    public void ReplenishHealth(int amount)
    {
        // Healing is capped at the core's maximum. With a maximum of 4, health 2 plus 3 ends at 4.
        health += amount;
        if (health > coreConfig.maxHealth)
        {
            health = coreConfig.maxHealth;
        }

        HealthDisplay.instance.ShowHealth(health);
    }

    public override void Damage(int damage)
    {
        if (invincibilityRequests > 0)
        {
            return;
        }

        // Random.Range with int bounds excludes the upper bound, so any clip in the array can be
        // picked.
        AudioClip sound = playerSoundsOnDamage
                         [Random.Range(0, playerSoundsOnDamage.Length)];
        soundPlayer.PlayClipOneShot(sound, 1f, 0.2f);

        fxDamage.AddEffect(t.position, FlatFX.SpawnMode.World);
        base.Damage(damage);
        HealthDisplay.instance.ShowHealth(health);
        cAnimator.Play("Hit");
        // Order within a hit: base.Damage lowers health first, then the display, animation, hit
        // pause and camera shake follow.
        GamePause.instance.HitPause(hitPauseDuration);
        Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake.Instance.Shake(0);
        recoveringFromHit = true;
        // Recovery lasts hitRecoveryInvincibleTime from the moment of the hit. The request opened
        // here is closed by CheckHitRecovery.
        recoveringFromHit_EndTime = Time.time + hitRecoveryInvincibleTime;
        InvincibleRequestStart();
        // A hit refills energy to its maximum, with the auto-regen flag off.
        cEnergy.Replenish(cEnergy.GetMaxEnergy(), false);

        //Negative value is passed to indicate for failure
        LevelProgression.wavesSurvivedWithoutTakingDamage = -1;
    }

    public void InvincibleRequestStart()
    {
        invincibilityRequests++;
        flashSprite.StartFlashing();
        cAnimator.SetInteger("invincibilityRequests", invincibilityRequests);
    }

    public void InvincibleRequestEnd()
    {
        // Guards against the count going below zero when ends outnumber starts. It logs the extra
        // call and changes nothing.
        if (invincibilityRequests <= 0)
        {
            Debug.LogError("Too many 'Invincibility End' requests.");
            return;
        }

        invincibilityRequests--;
        cAnimator.SetInteger("invincibilityRequests", invincibilityRequests);
        // Each start restarts flashing, but flashing stops only when the last open request ends.
        if (invincibilityRequests == 0)
        {
            flashSprite.StopFlashing();
        }
    }

    protected override void Die()
    {
        ControllerMapEnabling.SetMapEnabled_Gameplay(false);
        // Detaching keeps the world position, so the effects under fxParent no longer follow the
        // player after death.
        fxParent.SetParent(null, true);
        fxDeath.AddEffect(t.position, FlatFX.SpawnMode.World);
        GameOver.instance.TriggerGameOver();

        base.Die();
    }

    public void SetFlatFXColours(FlatFX fxCreator, int fxIndex, Color fxColour)
    {
        // fxIndex must be a valid index into settings. The start and end inner and outer colours
        // all become the same colour.
        fxCreator.settings[fxIndex].start.innerColor = fxColour;
        fxCreator.settings[fxIndex].start.outerColor = fxColour;
        fxCreator.settings[fxIndex].end.innerColor = fxColour;
        fxCreator.settings[fxIndex].end.outerColor = fxColour;
    }

    public void SetVictoryAnimationPlaying(bool playing)
    {
        cAnimator.SetBool("victory", playing);

        //This doesn't work if we return as soon as the animator is set unless
        //you do other things which aren't clean
        if (playing)
        {
            // The bool alone is not enough, so the Victory state is also played directly when it
            // turns on.
            cAnimator.Play("Victory");
        }
    }

    public bool HasMaxHealth()
    {
        if (health < coreConfig.maxHealth)
        {
            return false;
        }
        return true;
    }

    public bool HealthIsCritical()
    {
        // Critical means exactly one health left out of more than one. A core with a maximum of 1
        // is never critical.
        if (health == 1 && coreConfig.maxHealth > 1)
        {
            return true;
        }
        return false;
    }

    public bool IsDead()
    {
        // Zero or negative health counts as dead.
        if (health < 1)
        {
            return true;
        }
        return false;
    }
}
