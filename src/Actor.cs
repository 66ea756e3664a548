/*
 * Base component for objects that take damage, die and leave the scene. Awake caches the
 * Rigidbody2D and transform, and resolves the Poolable component when the object is meant to
 * return to a pool. Damage lowers health, clamped at zero. Reaching zero calls Die, which plays a
 * death clip through the camera's shared sound player and spawns a pooled or instantiated death
 * effect at the current position. Die then calls Despawn, which destroys, deactivates or pools the
 * object. Subclasses override Damage, Die and Despawn and call the base versions, so this chain
 * stays intact.
 */
using EggTools;
using UnityEngine;
using UnityEngine.Assertions;

public class Actor : MonoBehaviour {
	/// <summary>
	/// Chooses what Despawn does; ReturnToPool is the only mode that needs the poolable field.
	/// </summary>
	private enum DespawnBehaviour { Deactivate, Destroy, ReturnToPool }

	[SerializeField] protected int health = 5;
	public ActorType actorType = ActorType.Undefined;
	public enum ActorType { Undefined, Player, Enemy, Bullet }

	[Header("Components")]
	public SpriteRenderer spriteRenderer;
	[HideInInspector] public Rigidbody2D rb;
	[HideInInspector] public Transform t;
	public EggSoundPlayer soundPlayer;
	[SerializeField] private Poolable poolable;
	[HideInInspector] public Enemy enemy;
	[HideInInspector] public Bullet bullet;

	[Header("On Death")]
	[SerializeField, Tooltip("DEPRECATED")] private bool destroyOnDespawn;
	[SerializeField] private DespawnBehaviour despawnBehaviour;
	[SerializeField, Tooltip("Only spawned if deathEffectPoolable is NULL.")] private GameObject deathEffect;
	[SerializeField] private Poolable.ObjectType deathEffectPoolable;
	[SerializeField] private AudioClip soundOnDeath;
	[SerializeField] private AudioClip[] soundsOnDeath;

	protected virtual void Awake () {
		// Cache components
		this.rb = GetComponent<Rigidbody2D>();
		this.t = transform;
		InitialisePoolable();
	}

	private void InitialisePoolable() {
		if (despawnBehaviour != DespawnBehaviour.ReturnToPool) {
			// Not using poolable; no need to do anything.
			return;
		} else if (this.poolable != null) {
			// Correctly configured.
			return;
		} else {
			Debug.LogWarning($"{gameObject.name} has an unassigned Poolable value. Consider assigning it in Editor to save GetComponent at runtime.", this);
			// Runtime fallback lookup; if it still finds nothing, the error is logged and the
			// field stays null.
			this.poolable = GetComponent<Poolable>();
			if (this.poolable == null) {
				Debug.LogError($"{gameObject.name} is missing a Poolable component.", this);
			}
		}
	}

	protected virtual void Start() {
		
	}

	public virtual void Damage(int damage) {
		// Clamped so health never goes below zero: health 2 and damage 5 gives -3, then 0, then
		// Die.
		health -= damage;
		if (health < 0) health = 0;
		if (health == 0) {
			// Die.
			Die();
			return;
		}
	}

	public virtual void Despawn() {
		switch (despawnBehaviour) {
			case DespawnBehaviour.Destroy:
				Destroy(gameObject);
				break;
			case DespawnBehaviour.ReturnToPool:
				poolable.ReturnToPool();
				break;
			case DespawnBehaviour.Deactivate:
				gameObject.SetActive(false);
				break;
		}
	}

	public void Kill () {
		// Routes through Damage with the full current health so subclass overrides still run and
		// health lands exactly on zero.
		Damage(health);
	}

	protected virtual void Die() {
		// Play Sound
		AudioClip clipOnDeath = GetDeathSound();
		if (clipOnDeath != null) {
			CameraController.soundPlayer.PlayClipOneShot(clipOnDeath, basePitch: 1f, pitchVariation: 0.2f);
		}
		
		// Add Death FX
		if (deathEffectPoolable != Poolable.ObjectType.NULL) {
			PoolManager.instance.SpawnPoolable(deathEffectPoolable, t.position);
		} else if (deathEffect != null) {
			Instantiate(deathEffect, t.position, Quaternion.identity);
		}

		// Despawn runs last so the sound and effect above read the position before the object is
		// removed.
		Despawn();
	}

	private AudioClip GetDeathSound() {
		AudioClip clip = null;
		// The clip array takes priority over the single clip; the integer Random.Range excludes
		// its upper bound, so 3 clips give index 0, 1 or 2; with neither set the result is null
		// and no sound plays.
		if (soundsOnDeath.Length > 0) {
			int randomIndex = Random.Range(0, soundsOnDeath.Length);
			clip = soundsOnDeath[randomIndex];
		} else if (soundOnDeath != null) {
			clip = soundOnDeath;
		}
		return clip;
	}
}
