/*
 * Stun state for one enemy. StartStun destroys its bullets when configured, removes its shield,
 * tints the sprite and disables movement and shooting. It also swaps the sprite's wave and frame
 * animation for constant rotation and enables this component; EndStun reverses each step. A
 * fixed-duration stun sets an end time that Update checks and drives spin speed along a curve. An
 * indefinite stun turns expiry off, so only an outside EndStun call ends it. SetStunEndTime only
 * ever lengthens a running stun.
 */
using EggTools;
using System.Collections;
using UnityEngine;

public class EnemyStun : MonoBehaviour {
	public Enemy cEnemy;
	private bool stunned = false;
	public float stunDurationOnDamage = 1f;

	[SerializeField, Range(0f, 1f)] private float spriteTintAmount = 0.5f;
	[SerializeField] private Color spriteTintColour;
	[SerializeField] private ParticleSystem stunnedParticles;
	[SerializeField] private bool destroyAllBulletsOnStun = true;
	
	private RotateConstantly cSpriteRotate;
	private SinusoidalWave cSpriteSinWave;
	private SimpleSpriteAnimation cSpriteAnim;

	private float rotationSpeedOnStart;

	[SerializeField] private AnimationCurve spriteRotationSpeedCurve;

	private float startStunTime;
	private float endStunTime;
	private bool expireAfterDelay;

	private void Awake() {
		cSpriteRotate = cEnemy.spriteRenderer.GetComponent<RotateConstantly>();
		cSpriteSinWave = cEnemy.spriteRenderer.GetComponent<SinusoidalWave>();
		cSpriteAnim = cEnemy.spriteRenderer.GetComponent<SimpleSpriteAnimation>();
		// Captured once in Awake; EndStun later sets rotation.z to 0, so reading it afterwards
		// would give no spin.
		rotationSpeedOnStart = cSpriteRotate.rotation.z;

		Initialise();
	}

	public void Initialise() {
		// Disabled so Update stays idle until a stun starts.
		this.enabled = false;
		stunned = false;
		cEnemy.spriteRenderer.transform.rotation = Quaternion.identity;
		stunnedParticles.Stop();
		stunnedParticles.Clear();
	}

	private void Update() {
		// Indefinite stuns never expire here.
		if (!expireAfterDelay) return;

		if (Time.time >= endStunTime) EndStun();
	}

	private IEnumerator RotationSpeedCoroutine (float duration, float xDirection) {
		float percentDuration = 0f;
		float speed = rotationSpeedOnStart;
		// Rotate in opposite direction to knockback
		if (xDirection > 0) speed = -speed;

		for (float t = 0f; t < duration; t += Time.deltaTime) {
			// Gives the 0 to 1 fraction into the curve: duration 2 and t 0.5 evaluate the curve at
			// 0.25.
			percentDuration = Mathf.Lerp(0f, 1f, t / duration);
			cSpriteRotate.rotation.z = speed * spriteRotationSpeedCurve.Evaluate(percentDuration);
			yield return null;
		}
	}

	public void StunIndefinitely() {
		// A fixed-duration stun's rotation curve must not overwrite the spin chosen here.
		StopAllCoroutines();
		expireAfterDelay = false;
		if (EggHelper.RandomChance(0.5f)) {
			cSpriteRotate.rotation.z = rotationSpeedOnStart;
		} else {
			cSpriteRotate.rotation.z = -rotationSpeedOnStart;
		}
		cSpriteRotate.enabled = true;
		StartStun();
	}

	public void StunForFixedDuration (float duration, float xDirection) {
		// Set before StartStun marks the enemy stunned, so a longer remaining stun is kept. Old
		// coroutines are stopped so two curves never write the spin at once.
		SetStunEndTime(duration);
		StartStun();
		StopAllCoroutines();
		StartCoroutine(RotationSpeedCoroutine(duration, xDirection));
	}

	public void SetStunEndTime (float delay) {
		// If we're already stunned for longer than the new delay then do nothing.
		if (stunned == true && (Time.time + delay) <= endStunTime) return;

		expireAfterDelay = true;
		endStunTime = Time.time + delay;
	}

	private void StartStun() {
		startStunTime = Time.time;
		if (destroyAllBulletsOnStun) {
			cEnemy.cShoot.DestroyAllBullets();
		}
		cEnemy.DestroyShield();
		stunned = true;
		SetTint(spriteTintAmount);
		cEnemy.DisableMovement();
		cEnemy.DisableShooting();
		cSpriteRotate.enabled = true;
		cSpriteSinWave.enabled = false;
		cSpriteAnim.enabled = false;
		this.enabled = true;
	}

	public void EndStun() {
		// Calling this again once unstunned does nothing.
		if (stunned == false) return;

		StopAllCoroutines();

		stunned = false;
		cSpriteRotate.rotation.z = 0f;
		SetTint(0f);
		cEnemy.EnableMovement();
		cEnemy.EnableShooting();
		cSpriteRotate.enabled = false;
		cSpriteSinWave.enabled = true;
		cSpriteAnim.enabled = true;
		cEnemy.spriteRenderer.transform.rotation = Quaternion.identity;
		this.enabled = false;
	}

	private void SetTint(float amount) {
		// Shader properties on the sprite's material; an amount of 0 removes the tint.
		cEnemy.spriteRenderer.material.SetFloat("_FlashAmount", amount);
		cEnemy.spriteRenderer.material.SetColor("_FlashColor", spriteTintColour);
	}

	public bool IsStunned() {
		return stunned;
	}
}
