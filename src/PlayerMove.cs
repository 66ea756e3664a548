/*
 * Moves the player from stick input and runs the energy-fed dash. Update reads input and starts or
 * stops the dash, spending energy each frame while dashing. FixedUpdate turns the latest input
 * into a displacement, after blocking any axis that pushes past the screen or level edge, and
 * clamps the result to the level boundaries. Starting and stopping a dash pair an invincibility
 * request and switch the trail, tint, dust, sound and PlayerGrapple's dash flashing together.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    [SerializeField] private ParticleSystem dashDust;

    [SerializeField] private GameObject dashShimmer;

    [SerializeField] private bool allowDash = true;
 
    private Vector2 input;

    /// <summary>
    /// True between StartDashing and StopDashing; it selects dash speed and is read by
    /// PlayerGrapple to stop chain growth.
    /// </summary>
    private bool dashing;

    private Transform t;
    private Camera cam;
    private Player player;

    [SerializeField] private Gradient trailGradientDefault;
	[SerializeField] private Gradient trailGradientDashing;
    [SerializeField] private TrailRenderer cTrail;

    [HideInInspector] public float speedBoost;
    [HideInInspector] public float speedBoostGain = 1f;

    [SerializeField] private AudioSource dashSoundSource;
    [SerializeField] [Range(0.5f, 2f)] private float dashSoundPitchMin = 0.85f;
	[SerializeField] [Range(0.5f, 2f)] private float dashSoundPitchMax = 1.15f;

    [Tooltip("How many Hit Pauses should occur in one dash before we stop doing them.")]
    [SerializeField] private int maxHitPausesPerDash = 5;
    /// <summary>
    /// Hit pauses requested since the current dash started; only StartDashing resets it.
    /// </summary>
    private int hitPauses;

    /// <summary>
    /// Displacement from the latest Move, before the level clamp; read by IsMoving and
    /// GetMoveDirection.
    /// </summary>
    Vector3 movement;

    void Awake()
    {
        t =  transform;
        cam = Camera.main;
        player = GetComponent<Player>();
        dashShimmer.SetActive(false);
    }
    void FixedUpdate()
    {
        // Movement runs at the physics step, using the input last read in Update.
        Move();
    }

    void Update()
    {
        if (GamePause.IsPaused()) { return; }

        CheckInput();

        if (allowDash)
        {
            CheckDash();
        }

        if (dashing)
        {
            SetDashSoundPitch();
        }
    }

    void CheckInput()
    {
        input.x = App.reinput.GetAxis("MoveH");
        input.y = App.reinput.GetAxis("MoveV");
    }

    void CheckDash()
    {
        if (!dashing)
        {
            if (App.reinput.GetButton("Boost"))
            {
                StartDashing();
            }
        }
        else
        {
            // Already dashing, check if we should stop. 
            
            if(!player.cEnergy.TryToSpendEnergy(player.config.dashEnergyPerSecond * Time.deltaTime))
            {
                // The dash is paid per frame as dashEnergyPerSecond × deltaTime. A failed payment
                // ends the dash with the gauge's warning, while releasing Boost ends it silently.
                EnergyGauge.instance.NotEnoughEnergy();
                StopDashing();
            }
            else if (!App.reinput.GetButton("Boost"))
            {
                StopDashing();
            }
        }
    }

    void Move()
    {
        // Normalizing after the edge clamp gives full speed for any non-zero input and the same
        // speed diagonally. For example, (0.3, 0) becomes (1, 0) and (0.7, 0.7) becomes about
        // (0.71, 0.71).
        Vector2 clampedInput = ClampInputToScreen();
        clampedInput.Normalize();

        float spd = GetSpeedForThisFrame();
        movement = new Vector3(clampedInput.x * spd * Time.fixedDeltaTime, clampedInput.y * spd * Time.fixedDeltaTime, 0f);

        Vector3 clampedPosition = LevelBoundaries.ClampPositionToLevelBoundaries(t.position + movement);

        t.position = clampedPosition;
    }

    Vector2 ClampInputToScreen()
    {
        Vector3 screenPos = cam.WorldToScreenPoint(t.position);

        Vector2 newInput = input;

        // An axis is zeroed only when it points past an edge already reached, either the camera's
        // screen edge or ±LevelBoundaries.dimensions. For example, at the left edge, input (-0.7,
        // 0.7) becomes (0, 0.7).
        if (newInput.x < 0)
        {
            if (screenPos.x <= 0 || t.position.x <= -LevelBoundaries.dimensions.x)
            {
                newInput.x = Mathf.Clamp(newInput.x, 0, float.PositiveInfinity);
            }
        }
        else if (newInput.x > 0)
        {
            if (screenPos.x >= cam.pixelWidth || t.position.x >= LevelBoundaries.dimensions.x)
            {
                newInput.x = Mathf.Clamp(newInput.x, float.NegativeInfinity, 0);
            }
        }

        if (newInput.y < 0)
        {
            if (screenPos.y <= 0 || t.position.y <= -LevelBoundaries.dimensions.y)
            {
                newInput.y = Mathf.Clamp(newInput.y, 0, float.PositiveInfinity);
            }
        }
        else if (newInput.y > 0)
        {
            if (screenPos.y >= cam.pixelHeight || t.position.y >= LevelBoundaries.dimensions.y)
            {
                newInput.y = Mathf.Clamp(newInput.y, float.NegativeInfinity, 0);
            }
        }

        return newInput;
    }

    float GetSpeedForThisFrame()
    {
        float speed;

        if (dashing)
        {
            speed = player.config.speedDash;
        }
        else
        {
            speed = player.config.speedNormal;
        }

        // The boost is added before the global multiplier; for example, speed 5 with boost 1 and
        // multiplier 1.5 gives 9.
        speed += speedBoost;
        speed *= player.coreConfig.globalSpeedMultiplier;

        return speed;
    }

    void StartDashing()
    {
        // A dash starts only if energy covers at least this frame's cost.
        if (player.cEnergy.GetEnergy() < (player.config.dashEnergyPerSecond * Time.deltaTime)) { return; }

        // Pairs with InvincibleRequestEnd in StopDashing.
        player.InvincibleRequestStart();
        dashing = true;
        dashDust.Play();
        dashShimmer.SetActive(true);
        player.SetShimmersActive(false);
		player.spriteRenderer.color = Color.grey;
		player.cGrappleSprite.grabberSprite.color = Color.black;
        cTrail.colorGradient = trailGradientDashing;

        player.cGrapple.SetDashFlash(true);
        SetDashSoundPitch();
        dashSoundSource.Play();

        hitPauses = 0;
    }

    void StopDashing()
    {
        player.InvincibleRequestEnd();
        dashing = false;
        dashDust.Stop();
        dashShimmer.SetActive(false);
        player.SetShimmersActive(true);
		player.spriteRenderer.color = Color.white;
		player.cGrappleSprite.grabberSprite.color = Color.white;
        cTrail.colorGradient = trailGradientDefault;

        player.cGrapple.SetDashFlash(false);
        dashSoundSource.Pause();
    }

    private void SetDashSoundPitch()
	{
		float energyAsFraction = player.cEnergy.GetEnergyAsFractionOfMax();
		
		// Pitch follows the energy left; for example, half energy gives 1.0 between 0.85 and 1.15.
		dashSoundSource.pitch = Mathf.Lerp(dashSoundPitchMin, dashSoundPitchMax, energyAsFraction);
	}

    public bool IsMoving()
    {
        // A dash counts as moving even with no stick input.
        if (dashing) { return true; }
        if (movement != Vector3.zero) { return true; }

        return false;
    }

    public bool IsDashing()
    {
        return dashing;
    }

    public Vector2 GetMoveDirection()
    {
        // Zero when the latest step had no movement.
        return movement.normalized;
    }

    public void TryHitPause()
    {
        // Every request is counted, but only the first maxHitPausesPerDash since the dash began
        // pause the game for 0.1 s. With the default of 5, the sixth request does nothing.
        hitPauses++;

        if(hitPauses <= maxHitPausesPerDash)
        {
            GamePause.instance.HitPause(0.1f);
        }
    }
}
