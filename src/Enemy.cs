using EggTools;
using UnityEngine;

public class Enemy : Character {
	[Header("Enemy")]
	[SerializeField] private EnemyConfig config;
	[SerializeField, Range(0f, 1f)] private int tier;
	private int points;
	
	[SerializeField, Range(0f, 1f)] private float energyPelletSpawnChance = 0.5f;
	[SerializeField, Range(0f, 1f)] private float shieldSpawnChance = 0.5f;
	[SerializeField, Range(0f, 1f)] private float coinSpawnChance = 0.1f;
	[SerializeField, Range(0f, 1f)] private float coinSpawnChanceOnHalloween = 0.2f;

	public bool hasShield;

	[Header("Components")]
	[SerializeField] private SpriteRenderer cSprite;
	[SerializeField] private EnemyMovementBase cMovement;
	public ShootBaseEnemy cShoot;
	[SerializeField] private EnemyShootTimer cShootTimer;
	[SerializeField] private Knockback cKnockback;
	public EnemyStun cStun;
	[SerializeField] private FlashSpriteRendererColour cFlashSprite;
	[SerializeField] private ParticleSystem stunnedParticles;
	[SerializeField] private GameObject shieldSprite;
	public Poolable remainingEnemyHelper;

	private bool grappled;

	protected override void Awake() {
		enemy = this;
		base.Awake();

		// Ensure shimmers are off
		for (int i = 0; i < this.shimmers.Length; i++) {
			this.shimmers[i].gameObject.SetActive(false);
		}

		// Ensure stunned particles are off
		stunnedParticles.gameObject.SetActive(false);
	}

	/// <summary>
	/// Resets a pooled enemy for reuse; _tier indexes both config.tierModifiers and
	/// config.spriteColours, so it must be valid for both arrays.
	/// </summary>
	public void InitialiseEnemy(int _tier, int _initialX) {
		// Store the enemy tier.
		this.tier = _tier;
		EnemyTierConfig tierModifiers = config.tierModifiers[this.tier];

		// Set Health.
		this.health = 1;

		// Set Points based on tier.
		this.points = config.points * tierModifiers.xPoints;

		// Initialise Movement
		if (cMovement != null) { // NOTE: Boss enemies don't have a movement component.
			cMovement.enabled = true;
			cMovement.InitialiseDirection(_initialX);
			cMovement.speed = config.moveSpeed * tierModifiers.xMoveSpeed * App.difficultyConfig.enemySpeedMultiplier;
		}
		
		// Initialise Shooting
		float initialShootDelay = config.shootDelay;
		initialShootDelay *= tierModifiers.xShootDelay;
		initialShootDelay *= App.difficultyConfig.enemyAttackRateMultiplier;
		int initialVolleyCount = config.volleyCount;
		initialVolleyCount *= tierModifiers.xVolleyCount;
		float initialVolleyDelay = config.volleyDelay;
		initialVolleyDelay *= tierModifiers.xVolleyDelay;
		cShootTimer.Initialise(initialShootDelay, initialVolleyCount, initialVolleyDelay, config.aimEveryBulletInVolley);
		cShoot.Initialise(config.bulletSize, config.radialShot, config.radialBullets);

		// Set color by tier.
		cSprite.color = config.spriteColours[tier];

		// Initialise Components
		cStun.Initialise();
		cKnockback.Initialise();

		// Clear HelperEnemies
		remainingEnemyHelper = null;
	}

	private void OnDisappear() {
		Debug.LogError($"WARNING: {gameObject.name} disappeared. This code may be obsolete and should be removed.");
	}

	public override void Despawn() {
		// Tidy up.
		HideRemainingEnemyHelper();
		
		// Notify spawners.
		EnemySpawner.instance.EnemyBecameInactive(this.enemy);

		// Call parent.
		base.Despawn();
	}

	/// <summary>
	/// The stun is only extended when this hit leaves health above zero, so a killing blow does not
	/// restart a stun that Die then has to end.
	/// </summary>
	public override void Damage(int damage) {

		// Only extend stun if not about to die.
		if (health > damage) {
			cStun.SetStunEndTime(cStun.stunDurationOnDamage);
		}

		// Call parent (will die if no health).
		base.Damage(damage); 
	}

	/// <summary>
	/// Score, progression and drops run before base.Die, which despawns the enemy and notifies the
	/// spawner.
	/// </summary>
	protected override void Die() {
		// Add Score
		ScoreManager.AddScoreFromKill(this.GetScoreValue(), this.t.position);

		// Shake camera
		Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake.Instance.Shake(3);

		// Notify Progression system.
		LevelProgression.instance.EnemyKilled();

		// Destroy existing bullets.
		cShoot.DestroyAllBullets();

		// Drop item.
		ItemDrop();

		// Track Stats
		Stats.ghostsDestroyed += 1;

		// De-activate enemy if stunned to prevent its stun effect from continuing.
		if (cStun.IsStunned()) {
			cStun.EndStun();
		}

		// Call parent
		base.Die();
	}

	private void ItemDrop() {
		// Shield is rolled first, and is skipped when the player is at max shields; only if
		// neither shield nor battery drops is a coin rolled.
		if (EggHelper.RandomChance(shieldSpawnChance) && !Player.instance.cShield.PlayerHasMaxShields()) {
			PoolManager.instance.SpawnPoolable(Poolable.ObjectType.PickupShield, t.position);
		} else if (EggHelper.RandomChance(energyPelletSpawnChance)) {
			PoolManager.instance.SpawnPoolable(Poolable.ObjectType.PickupBattery, t.position);
		} else {
			// No coins drop while everything is unlocked.
			if (App.ShouldUnlockEverything()) return;
			float chance = App.halloween ? coinSpawnChanceOnHalloween : coinSpawnChance;
			if (EggHelper.RandomChance(chance)) PoolManager.instance.SpawnPoolable(Poolable.ObjectType.PickupCoin, t.position);
		}
	}

	private void OnTriggerStay2D(Collider2D c) {
		HitCollider(c);
	}

	/// <summary>
	/// Runs every physics step while overlapping, so a dashing player knocks the enemy back, which
	/// stuns it and makes later overlaps return early.
	/// </summary>
	private void HitCollider(Collider2D c) {
		// Ignore player while stunned.
		if (cStun.IsStunned()) return;
		
		// Do nothing if this isn't the player who hit us.
		if (c.gameObject != Player.instance.gameObject) return;

		Player player = c.GetComponent<Player>();

		// Check player dash
		if (player.cMove.IsDashing()) {
			player.cMove.TryHitPause();
			Knockback(player.t.position, player.cMove.GetMoveDirection());
			return;
		}

		// Player takes damage.
		player.Damage(1);
	}

	public void Knockback(Vector2 source, Vector2 sourceMoveDirection) {
		cKnockback.StartKnockback(source, sourceMoveDirection);
	}

	public void DestroyShield() {
		shieldSprite.gameObject.SetActive(false);
		hasShield = false;
	}

	/// <summary>
	/// Grappling shows rainbow shimmers and hides the remaining-enemy helper; releasing only turns
	/// the shimmers off again.
	/// </summary>
	public void SetGrappled(bool newState) {
		grappled = newState;

		for (int i = 0; i < this.shimmers.Length; i++) {
			this.shimmers[i].gameObject.SetActive(newState);
			this.shimmers[i].SetRainbow(newState);
		}

		if (newState) HideRemainingEnemyHelper();
	}

	public bool IsGrappled() {
		return grappled;
	}

	private void NotifyEnemySpawnerOfDeactivation() {
		EnemySpawner.instance.EnemyBecameInactive(this);
	}

	public void DisableMovement() {
		cMovement.enabled = false;
	}

	public void EnableMovement() {
		cMovement.enabled = true;
	}

	public void DisableShooting() {
		cShootTimer.StopAllShotsAndResetTimer(); // Reset because player dying kills all enemy bullets, but we want them to be ready to go once shooting is enabled.
		cShootTimer.enabled = false;
		cShoot.enabled = false;
	}

	public void EnableShooting() {
		cShootTimer.ResetTimer(); // The above statement about resetting cancels this out, but leaving it here because it's good practise.
		cShootTimer.enabled = true;
		cShoot.enabled = true;
	}

	public void DespawnForLevelTransition() {
		cShoot.DestroyAllBullets();
		PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXEnemyDespawn, t.position);
		Despawn();
	}

	private void HideRemainingEnemyHelper() {
		if (remainingEnemyHelper == null) return;

		remainingEnemyHelper.ReturnToPool();
		remainingEnemyHelper = null;
	}

	public int GetScoreValue() {
		return (this.points * App.difficultyConfig.scoreMultiplier);
	}
}
