/*
 * Timed circular shield blast. Initialise resets the timer, moves the blast and its sound player
 * to the given position and sets the trigger radius to the base radius plus a boost. It then sizes
 * the ring effect, activates everything, plays two effects and the start sound, and zeroes the
 * counters. Each enemy entering the trigger is knocked straight away from the centre and shakes
 * the camera. When the EggTimer ticks, the player's shield is told it expired, the knock count
 * goes to achievements and the blast deactivates.
 */
using EggTools;
using UnityEngine;

public class KnockbackZone : EggTimer {
	[SerializeField] private CircleCollider2D triggerCollider;
	[SerializeField] private float initialRadius = 5f;
	private float actualRadius; 
	private float spriteRadiusScaleRatio = 0.2f;
	[SerializeField] private float fxScaleRatio = 1.5f;
	public FlatFX flatFX;

	[Header("Audio")]
	[SerializeField] private EggSoundPlayer soundPlayerMain;
	[SerializeField] private AudioClip soundOnStart;

	private int enemiesKnockedBack;

	[SerializeField] private float hitPauseDuration = 0.1f;
	[SerializeField, Tooltip("How many Hit Pauses should occur in one blast before we stop doing them.")] private int maxHitPauses = 3;
	private int hitPauses;

	private void Awake() {
		triggerCollider.radius = this.initialRadius;

		// Create ShieldContainer
		// Parents this object and soundplayerMain out of shield, so they don't rotate with the shield's rotation effect.
		GameObject shieldContainer = new GameObject("ShieldContainer");
		transform.parent = shieldContainer.transform;
		this.soundPlayerMain.transform.parent = shieldContainer.transform;
	}

	public void Initialise (Vector3 position, float shieldRadiusBoost) {
		ResetTimer();
		transform.position = position;
		this.soundPlayerMain.transform.position = position;
		// Radius 5 plus boost 2 gives 7; the effect size is then 10.5, with a start size of about
		// 7.
		this.actualRadius = this.initialRadius + shieldRadiusBoost;
		triggerCollider.radius = this.actualRadius;

		float fxSize = this.actualRadius * fxScaleRatio;
		this.flatFX.settings[1].start.size = fxSize * 0.666f;
		this.flatFX.settings[1].end.size = fxSize;

		gameObject.SetActive(true);
		flatFX.AddEffect(transform.position, 1);
		flatFX.AddEffect(transform.position, 3);
		soundPlayerMain.gameObject.SetActive(true);
		soundPlayerMain.PlayClipOneShot(soundOnStart, basePitch: 1f, pitchVariation: 0.0f);

		enemiesKnockedBack = 0;
		hitPauses = 0;
	}

	private void OnTriggerEnter2D(Collider2D c) {
		Enemy enemy = c.GetComponent<Enemy>();

		// Ignore if the connect object isn't an enemy.
		if (enemy == null) return;

		// A zero move direction makes Knockback skip its blend and push purely outward from the
		// centre.
		enemy.Knockback(transform.position, Vector2.zero);
		Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake.Instance.Shake(4);
		hitPauses += 1;
		// With a maximum of 3, the fourth enemy is still knocked back but causes no hit pause.
		if (hitPauses <= maxHitPauses) {
			GamePause.instance.HitPause(hitPauseDuration);
		}
		enemiesKnockedBack += 1;
	}

	protected override void EggTimerTick() {
		Player.instance.cShield.ShieldExpired();
		AchievementManager.TryAchievementAgainstRequirement(Achievement.DeflectEnemiesWithShield, enemiesKnockedBack);
		// Deactivating stops further trigger hits until Initialise activates the blast again.
		gameObject.SetActive(false);
	}
}
