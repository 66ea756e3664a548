/*
 * Builds and pops the player's grapple chain. Pressing Grapple with no chain tags the nearest
 * unshielded enemy in range and shows the beam. After that, on frames without a dash or an attack,
 * a circle cast runs along the beam from the player to the chain's head. Enemies it crosses are
 * added at the front of the list, and bullets it crosses are absorbed as energy. Pressing Grapple
 * again with enough energy spends it and starts a coroutine that stuns the whole chain, damages
 * its enemies one at a time and then clears the line. The grappled list, grappleActive and
 * inMiddleOfAttack are shared state; while inMiddleOfAttack is set, input, beam point updates and
 * chain growth are all skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EggTools;
using Com.LuisPedroFonseca.ProCamera2D;

public class PlayerGrapple : MonoBehaviour
{
    private Player player;

    /// <summary>
    /// Chain order: new enemies are inserted at index 0, so line1 runs from the player to
    /// grappled[0] and line2 runs through every entry in list order. Several methods index
    /// grappled[0] and so expect the list to be non-empty.
    /// </summary>
    private List<Enemy> grappled = new List<Enemy>();

    /// <summary>
    /// Reused hit buffer for the beam's circle cast. It starts at 16 and doubles (16, 32, 64, 128)
    /// each time a cast fills it; a request above 128 leaves it unchanged.
    /// </summary>
    private RaycastHit2D[] linecastHits;
    private const int linecastHitCapacityStart = 16;
    private const int linecastHitCapacityMax = 128;
    /// <summary>
    /// Set when a cast returns exactly as many hits as the buffer holds, since more hits may have
    /// been cut off; the buffer then grows later in the same Update.
    /// </summary>
    private bool increaseLineCapacityOnFrameEnd;

    [SerializeField][Range(1, 10)] private int damage = 1;
    /// <summary>
    /// Each enemy in a popped chain waits a random delay in this range, in seconds, before the next
    /// one is damaged.
    /// </summary>
    [SerializeField] private float delayBetweenDamagesMin = 0.05f;
    [SerializeField] private float delayBetweenDamagesMax = 0.15f;

    [HeaderAttribute("Beam Width")]
    [SerializeField] private float beamStartWidth = 0.2f;
    [HideInInspector] public float beamBoostGain = 1f;

    [HideInInspector] public bool grappleActive;
    /// <summary>
    /// True from TriggerAttack until AttackFinished; during that time it blocks new shots, line
    /// point updates and chain growth.
    /// </summary>
    private bool inMiddleOfAttack;

    [SerializeField][Range(0.5f, 2f)] private float grabSoundPitchMin = 0.75f;
    [SerializeField][Range(0.5f, 2f)] private float grabSoundPitchMax = 1.5f;

    [SerializeField] private Gradient lineGradientWhite;
    [SerializeField] private Gradient lineGradientBlack;

    private float beamWidth;

    /// <summary>
    /// Added to beamWidth by UpdateBeamWidth. Only line1's drawn width uses it; the circle cast
    /// uses beamWidth alone.
    /// </summary>
    [HideInInspector] public float beamBoost;
    /// <summary>
    /// Radius of this object's CircleCollider2D, used to start the beam cast just outside the
    /// player's own collider.
    /// </summary>
    private float colliderRadius;

    [HeaderAttribute("References")]
    [SerializeField] private LineRenderer line1;
    [SerializeField] private LineRenderer line2;
    [SerializeField] private RainbowLine line1Rainbow;
    [SerializeField] private ParticleSystem grappleDust;
    [SerializeField] private FlashComponent[] dashFlashing;
    [SerializeField] private EggSoundPlayer soundPlayer;

    [HeaderAttribute("Audio")]
    [SerializeField] private AudioClip soundOnTag;
    [SerializeField] private AudioClip soundOnChainReady;
    [SerializeField] private AudioClip soundOnAttack;
    [SerializeField] private AudioClip soundOnBreak;

    /// <summary>
    /// Per-enemy pitch step, used only when scalePitchByWaveProgress is false.
    /// </summary>
    [SerializeField] private float soundPitchIncrease = 0.05f;

    [SerializeField] private bool scalePitchByWaveProgress = true;
    
    private bool showedChainTutorial;
    private bool showedPopTutorial;

    void Awake()
    {
        player = GetComponent<Player>();
        // Allocates the starting 16-slot buffer; no warning is logged because the size is not
        // above the start capacity.
        IncreaseLinecastCapacity(linecastHitCapacityStart);
        colliderRadius = GetComponent<CircleCollider2D>().radius;
    }

    void IncreaseLinecastCapacity(int newCapacity)
    {
        // Requests above 128 are ignored, so at 128 a full cast keeps setting the growth flag and
        // logging every frame without the buffer changing.
        if(newCapacity > linecastHitCapacityMax) { return; }

        // A fresh array is allocated and old hits are not carried over; each cast overwrites the
        // buffer anyway.
        linecastHits = new RaycastHit2D[newCapacity];

        if(linecastHits.Length > linecastHitCapacityStart)
        {
            Debug.LogWarning("Linecast hit capacity increased = " + linecastHits.Length);
        }
    }

    void Start()
    {
        // The drawn beam starts at beamStartWidth plus any boost. DeactivateLine then hides both
        // lines and resets the multiplier before the first frame.
        beamWidth = beamStartWidth;
        UpdateBeamWidth();

        DeactivateLine();
    }

    void Update()
    {
        if (GamePause.IsPaused()) { return; }

        // A press either tags the first enemy or pops the chain, and the per-frame beam work is
        // skipped on that frame.
        if (App.reinput.GetButtonDown("Grapple"))
        {
            PressedShoot();
        }
        else
        {
            if (!grappleActive) { return; }

            UpdateLinePoints();

            // No new objects join the chain while dashing (only the beam's drawn positions follow
            // the player) or while it is being popped.
            if (player.cMove.IsDashing() || inMiddleOfAttack) { return; }

            CheckLineToFirstGrappledEnemy();

            // The flag can only have been set by the cast just above, so the doubled buffer is
            // used from the next frame's cast.
            if (increaseLineCapacityOnFrameEnd) 
            {
                IncreaseLinecastCapacity(linecastHits.Length * 2);
            }

            increaseLineCapacityOnFrameEnd = false;
        }
    }

    void UpdateLinePoints()
    {
        // During a pop both lines are hidden and their points are left as they are.
        if (inMiddleOfAttack) { return; }

        line1.SetPosition(0, player.t.position);
        line1.SetPosition(1, grappled[0].t.position);

        // line2 needs at least two points, so with one enemy only line1 is shown. Its point count
        // is reset to the chain length each frame; for example, a chain of 4 gives a 4-point line
        // from grappled[0] to grappled[3].
        if (grappled.Count >= 2)
        {
            line2.gameObject.SetActive(true);
            line2.positionCount = grappled.Count;

            for (int i = 0; i < grappled.Count; i++)
            {
                line2.SetPosition(i, grappled[i].t.position);
            }
        }
        else
        {
            line2.gameObject.SetActive(false);
        }
    }

    void CheckLineToFirstGrappledEnemy()
    {
        Vector2 targetPos = grappled[0].t.position;
        LayerMask layers = LayerMaskGroups.layerMask_EnemiesEnemyBulletsWorld;
        float radius = beamWidth * 0.5f;
        Vector2 tagDirection = EggHelper.GetDirectionBetweenPoints2D(player.t.position, targetPos, true);
        // The cast starts at the player's collider edge plus the cast radius along the beam. For
        // example, a cast radius of 0.1 and a collider radius of 0.5 start it 0.6 units from the
        // player's centre.
        Vector2 newStartPoint = new Vector2(player.t.position.x + tagDirection.x * (radius + colliderRadius),
                                              player.t.position.y + tagDirection.y * (radius + colliderRadius));
        float distance = Vector2.Distance(newStartPoint, targetPos);

        int hits = Physics2D.CircleCastNonAlloc(newStartPoint, radius, tagDirection, linecastHits, distance, layers);

        // With fewer than two hits nothing is processed, so a single hit never changes the chain.
        if (hits < 2) { return; }
        if (hits == linecastHits.Length)
        {
            Debug.LogWarning("<b>Linecast hits reached capacity!</b>");
            increaseLineCapacityOnFrameEnd = true;
        }
        // Every hit except the last one in the buffer is handled. For example, with three hits,
        // hits 0 and 1 are processed and hit 2 is skipped; any enemy among them becomes the new
        // grappled[0], so the next cast runs to it.
        for (int i = 0; i < hits - 1; i++)
        {
            ProcessNewObjectOnLine(linecastHits[i].collider);
        }
    }

    void ProcessNewObjectOnLine(Collider2D c)
    {
        Actor a = c.gameObject.GetComponent<Actor>();

        if (!a) { return; } // Layer probably includes something else that doesn't have an Actor. 

        // Actor types other than Enemy and Bullet on the cast's layers are ignored.
        switch (a.actorType)
        {
            case Actor.ActorType.Enemy:
                ProcessEnemy(a.enemy);
                break;
            case Actor.ActorType.Bullet:
                ProcessBullet(a);
                break;
            default:
                break;
        }
    }

    void ProcessEnemy(Enemy e)
    {
        // An enemy already in the chain is skipped, so chain members crossed by the beam each
        // frame are not added twice.
        if (e.IsGrappled()) { return; }

        // Inserting at the front makes the new enemy the end point of line1 and the target of the
        // next frame's cast.
        grappled.Insert(0, e);
        e.SetGrappled(true);

        RemainingEnemyHelper.GrabbedEnemy();

        // Stun length is the base grapple stun scaled by the aux multiplier. Direction is +1 when
        // the enemy is at or to the right of the player and -1 otherwise.
        float grabStun = player.config.stunDurationOnGrapple * player.auxConfig.stunDuration;
        float direction = (e.t.position.x >= player.t.position.x) ? (1f) : (-1f);

        e.cStun.StunForFixedDuration(grabStun, direction);

        // The score multiplier equals the chain length, for example 3 after the third grab.
        ScoreManager.SetMultiplier(grappled.Count);
        UpdateLineEnergyState();

        // When ShowGrappledToNextLevel returns true, energy is topped up to exactly the pop cost.
        // For example, a cost of 30 with 12 held adds 18.
        if(LevelUI.instance.ShowGrappledToNextLevel())
        {
            if(!HasEnoughEnergyToAttack())
            {
                float energyNeeded = EnergyRequiredToBreakChain() - player.cEnergy.GetEnergy();
                player.cEnergy.Replenish(energyNeeded, false);
            }
        }

        // The pitch is computed after insertion, so the chain count already includes this enemy.
        float pitch = GetGrabSoundPitch();
        // The sound and the animation show whether a pop can be afforded right now.
        if (HasEnoughEnergyToAttack())
        {
            soundPlayer.PlayClipOneShot(soundOnChainReady, pitch, 0f);
            player.cAnimator.Play("GrabEnemy");
        }
        else
        {
            soundPlayer.PlayClipOneShot(soundOnTag, pitch, 0f);
            player.cAnimator.Play("GrabEnemy_LowBattery");
        }
        
        ProCamera2DShake.Instance.Shake(1);

        // The first grab shows the chain hint, and every later grab shows the pop hint.
        if(grappled.Count == 1)
        {
            ControlHintManager.instance.ShowHint(ControlHintManager.ControlHint.Chain, 0f);
            showedChainTutorial = true;
        }
        else if(grappled.Count > 1)
        {
            ControlHintManager.instance.ShowHint(ControlHintManager.ControlHint.Destroy, 0f);
            showedPopTutorial = true;
        }
    }

    private float GetGrabSoundPitch()
    {
        if(scalePitchByWaveProgress)
        {
            // Pitch rises with wave progress, clamped by Lerp to the range. For example, a
            // fraction of 0.5 gives 1.125 between the defaults 0.75 and 1.5.
            float waveProgress = LevelProgression.instance.GetWaveGrappleProgressAsFraction();
            return Mathf.Lerp(grabSoundPitchMin, grabSoundPitchMax, waveProgress);
        }
        else
        {
            // Pitch rises per chain member instead; with the default step, the third enemy gives 1
            // + 0.05 × 2 = 1.1.
            return 1f + (soundPitchIncrease * (grappled.Count - 1));
        }
    }

    void ProcessBullet(Actor a)
    {
        float energyGain;
        // An undefined size logs a message and gives no energy, but the bullet is still killed and
        // counted.
        switch (a.bullet.bulletSize)
        {
            case Bullet.BulletSize.Small:
                energyGain = player.config.energyGainFromSmallBullets;
                break;
            case Bullet.BulletSize.Large:
                energyGain = player.config.energyGainFromLargeBullets;
                break;
            default:
                Debug.Log("Bullet size not defined.");
                energyGain = 0f;
                break;
        }

        player.cEnergy.Replenish(energyGain, false);

        a.Kill();

        PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXEnergyGain, a.t.position);

        Stats.bulletsAbsorbed++;
    }

    void PressedShoot()
    {
        // Presses are ignored while a pop is running.
        if (inMiddleOfAttack) { return; }

        if (grappleActive)
        {
            // Spending is attempted only when a chain exists. If it fails, the chain stays and the
            // gauge shows the shortfall.
            if (player.cEnergy.TryToSpendEnergy(EnergyRequiredToBreakChain()))
            {
                TriggerAttack();
            }
            else
            {
                EnergyGauge.instance.NotEnoughEnergy();
            }
        }
        else
        {
            ShootNearest();
        }
    }

    void ShootNearest()
    {
        // Grab range is the base range scaled by the aux multiplier, the same formula
        // PlayerGrappleSprite uses for its highlight.
        Enemy enemyToShoot = EnemySpawner.GetClosestEnemy(player.t.position, (player.config.grappleGrabRange * player.auxConfig.grappleGrabRange));
        if (!enemyToShoot) { return; }
        // A shielded nearest enemy cannot be tagged, and the search does not fall back to the
        // next-nearest one.
        if (enemyToShoot.hasShield) { return; }
        ShotEnemy(enemyToShoot);
    }

    void ShotEnemy(Enemy e)
    {
        // Highlights are cleared first, so the grabbed enemy's shimmer is off before it joins the
        // chain.
        player.cGrappleSprite.ClearShimmers();

        // ActivateLine must run before ProcessEnemy, because UpdateLineEnergyState does nothing
        // while grappleActive is false.
        ActivateLine();
        ProcessEnemy(e);

        // Draws the beam at once instead of waiting for the next Update.
        UpdateLinePoints();
    }

    void ActivateLine()
    {
        grappleActive = true;
        line1.gameObject.SetActive(true);

        grappleDust.Emit(5);

        // Player shimmers switch to rainbow while a chain is held and switch back in
        // DeactivateLine.
        for (int i = 0; i < player.shimmers.Length; i++)
        {
            player.shimmers[i].SetRainbow(true);
        }
    }

    void DeactivateLine()
    {
        grappleActive = false;
        // Enemies are released before the list is cleared, so none stays marked as grappled.
        ReleaseEnemiesFromLine(0);
        grappled.Clear();
        line1.gameObject.SetActive(false);
        line2.gameObject.SetActive(false);

        for (int i = 0; i < player.shimmers.Length; i++)
        {
            player.shimmers[i].SetRainbow(false);
        }

        ScoreManager.ResetMultiplier();
    }

    /// <summary>
    /// Releases entries from startIndex to the end without removing them; callers remove or clear
    /// those entries afterwards.
    /// </summary>
    void ReleaseEnemiesFromLine(int startIndex)
    {
        for (int i = startIndex; i < grappled.Count; i++)
        {
            grappled[i].SetGrappled(false);
        }
    }

    void TriggerAttack()
    {
        // Invincibility lasts until AttackFinished ends the request, and both lines stay hidden
        // for the whole pop.
        inMiddleOfAttack = true;
        player.InvincibleRequestStart();
        line1.gameObject.SetActive(false);
        line2.gameObject.SetActive(false);

        grappleDust.Emit(5);
        soundPlayer.PlayClipOneShot(soundOnAttack, 1f, 0f);

        player.cAnimator.SetBool("attacking", true);

        ProCamera2DShake.Instance.Shake(3);

        // The achievement is checked with the chain length before any enemy is damaged.
        AchievementManager.TryAchievementAgainstRequirement(Achievement.PopChainOfSize, grappled.Count);

        StartCoroutine(DamageAllTaggedEnemies_Coroutine());
        ControlHintManager.instance.HideCurrentHint();
    }

    IEnumerator DamageAllTaggedEnemies_Coroutine()
    {
        // Evaluated before any enemy is damaged and applied only after the last one.
        bool metFullWaveBonusRequirements = GetFullWaveBonus();

        int pointsFromThisChain = 0;
        // Chain length is captured up front and multiplies the summed score at the end. For
        // example, three enemies worth 100 each give 300 × 3 = 900.
        int chainLength = grappled.Count;

        // This is the same list object as grappled, not a copy, so the loops see any change made
        // to the chain while the coroutine waits.
        List<Enemy> enemies = grappled;
        for (int i = 0; i < enemies.Count; i++)
        {
            // Stunning the whole chain first keeps the later enemies held while the earlier ones
            // are damaged one delay at a time.
            enemies[i].cStun.StunIndefinitely();
        }

        for (int i = 0; i < enemies.Count; i++)
        {
            // The score value is read before Damage is applied.
            int scoreAmount = enemies[i].GetScoreValue();
            pointsFromThisChain += scoreAmount;
            enemies[i].Damage(damage);

            float delay = Random.Range(delayBetweenDamagesMin, delayBetweenDamagesMax);
           
            yield return new WaitForSeconds(delay);
        }

        pointsFromThisChain *= chainLength;

        ScoreDisplay.instance.ShowPointsEarnedFromChain(pointsFromThisChain, chainLength);

        if(metFullWaveBonusRequirements)
        {
            ScoreManager.AddFullWaveBonus();
        }

        // The chain is cleared and invincibility ends only after the last delay has passed.
        AttackFinished();
    }

    private bool GetFullWaveBonus()
    {
        // Requirements: Finish the wave without popping anyone, and pop chain of the required length.

        if(LevelProgression.instance.GetKillsTowardsTarget() > 0) { return false; }

        // For example, with a kill target of 5, a chain of 4 misses the bonus and a chain of 5
        // qualifies.
        if(grappled.Count < LevelProgression.instance.GetCurrentLevelKillTarget()) { return false; }

        return true;
    }

    void AttackFinished()
    {
        // DeactivateLine runs while inMiddleOfAttack is still true; the flag is then cleared so
        // input and chain growth resume.
        DeactivateLine();
        inMiddleOfAttack = false;

        LevelUI.instance.ShowGrappledToNextLevel();
        LevelProgression.instance.CheckIfPlayerGotEnoughKillsToCompleteLevel();

        // Pairs with InvincibleRequestStart in TriggerAttack.
        player.InvincibleRequestEnd();

        ScoreManager.ResetMultiplier();
        player.cAnimator.SetBool("attacking", false);
    }

    /// <summary>
    /// Index 0 drops the whole chain. Any other index keeps entries 0 to lineIndex − 1 and releases
    /// the rest; for example, BreakLine(2) on a chain of 5 keeps two enemies and frees three.
    /// lineIndex must not exceed the chain length.
    /// </summary>
    public void BreakLine(int lineIndex)
    {
        soundPlayer.PlayClipOneShot(soundOnBreak, 1f, 0f);

        if (lineIndex == 0)
        {
            DeactivateLine();
            return;
        }

        ReleaseEnemiesFromLine(lineIndex);

        grappled.RemoveRange(lineIndex, grappled.Count - lineIndex);
        ScoreManager.SetMultiplier(grappled.Count);
       
        // line2 is trimmed here, and UpdateLinePoints later rebuilds it or hides it if one enemy
        // remains.
        line2.positionCount = lineIndex;
    }

    public void UpdateLineEnergyState()
    {
        // With no chain there are no lines to recolour.
        if (!grappleActive) { return; }

        // A rainbow line1 and a white line2 mean a pop is affordable; a black line2 means it is
        // not.
        if (HasEnoughEnergyToAttack())
        {
            line1Rainbow.enabled = true;
            line2.colorGradient = lineGradientWhite;
        }
        else
        {
            line1Rainbow.enabled = false;
            line2.colorGradient = lineGradientBlack;
        }
    }

    public void SetDashFlash(bool flashing)
    {
        for (int i = 0; i < dashFlashing.Length; i++)
        {
            if (flashing)
            {
                dashFlashing[i].StartFlashing();
            }
            else
            {
                dashFlashing[i].StopFlashing();
            }
        }
    }

    public void UpdateBeamWidth()
    {
        // Both ends get the same width: the base width plus the boost.
        float newWidth = beamWidth + beamBoost;
        line1.startWidth = newWidth;
        line1.endWidth = newWidth;
    }

    public bool HasEnoughEnergyToAttack()
    {
        // Energy equal to the cost counts as enough.
        if (player.cEnergy.GetEnergy() < EnergyRequiredToBreakChain()) { return false; }
        return true;
    }

    float EnergyRequiredToBreakChain()
    {
        return player.batteryConfig.energyToBreakChain;
    }

    public Enemy GetFirstGrappledEnemy()
    {
        // Throws if the chain is empty; PlayerGrappleSprite calls it only while grappleActive is
        // true.
        return grappled[0];
    }

    public int GetChainLength()
    {
        return grappled.Count;
    }

    public bool InMiddleOfAttack()
    {
        return inMiddleOfAttack;
    }
}
