/*
 * Pushes an enemy away from a source, with speed falling linearly to zero over duration. It also
 * starts a fixed stun that outlasts the push. StartKnockback picks the direction, plays the impact
 * effect, dust and a random sound, starts the stun and enables the component. Update then moves
 * the enemy each unpaused frame. Movement stops when the duration runs out or when the enemy
 * reaches the screen buffer or level boundary on the side it is heading toward.
 */
using EggTools;
using UnityEngine;

public class Knockback : MonoBehaviour {

	[SerializeField] private Enemy enemy;

	[SerializeField] private ParticleSystem dustyParticles;
	[SerializeField] private AudioClip[] soundOnImpact;

	public float duration = 0.75f;
	[SerializeField] private float startSpeed = 25f;
	private Vector2 direction = new Vector2(1f, 0f);

	private float currentSpeed;
	private float currentTime;

	[SerializeField] private float screenEdgeBuffer = 64f;

	public void Initialise() {
		this.enabled = false;
	}

	public void StartKnockback (Vector2 source, Vector2 sourceMoveDirection) {
		Vector2 basicDirection = EggHelper.GetDirectionBetweenPoints2D(source, enemy.t.position, true);

		// Blend basic direction with player's move direction if it exists.
		if (sourceMoveDirection != Vector2.zero) {
			// Blends a quarter toward the mover's direction without renormalising: basic (1, 0)
			// and move (0, 1) give (0.75, 0.25), about 0.79 long, so the push is a little slower.
			this.direction = Vector2.Lerp(basicDirection, sourceMoveDirection, 0.25f);
		} else {
			this.direction = basicDirection;
		}
		
		this.currentSpeed = this.startSpeed;
		this.currentTime = 0f;

		CommonFX.instance.AddFX_KnockbackImpact(this.enemy.t.position);
		this.dustyParticles.gameObject.SetActive(true);
		// The integer Random.Range excludes its upper bound, so every clip index can be picked.
		AudioClip soundImpact = this.soundOnImpact[Random.Range(0, this.soundOnImpact.Length)];
		this.enemy.soundPlayer.PlayClipOneShot(soundImpact, basePitch: 1f, pitchVariation: 0.1f);

		// Player stun duration 1 and auxiliary factor 0.5 give 0.75 + 0.5 = 1.25 seconds, so the
		// stun outlasts the 0.75-second push.
		float totalDuration = this.duration + (Player.instance.config.stunDuration * Player.instance.auxConfig.stunDuration);
		this.enemy.cStun.StunForFixedDuration(totalDuration, this.direction.x);
		Stats.ghostsStunned += 1;
		
		this.enabled = true;
	}

	private void Update() {
		// While paused, elapsed time does not grow, so the push resumes where it stopped.
		if (GamePause.IsPaused()) return;

		this.currentTime += Time.deltaTime;
		
		// Stop updating after duration has passed
		if (currentTime >= duration) {
			EndKnockback();
			return;
		}

		// startSpeed 25 over 0.75 seconds gives 12.5 at 0.375 seconds.
		this.currentSpeed = Mathf.Lerp(this.startSpeed, 0f, this.currentTime / this.duration);
		Vector3 step = new Vector3(this.direction.x * this.currentSpeed * Time.deltaTime, this.direction.y * this.currentSpeed * Time.deltaTime, 0f);
		
		// The edge check uses the position before this step, and the push ends without applying
		// it.
		if (ReachedEdgeOfScreen()) {
			EndKnockback();
			return;
		}

		this.enemy.t.position += step;
	}
	
	private bool ReachedEdgeOfScreen() {
		Vector3 onScreenPosition = CameraController.mainCamera.WorldToScreenPoint(enemy.t.position);

		if (direction.x < 0) { // moving Left
			// The 64-pixel buffer stops the push that far inside the screen edge.
			if (onScreenPosition.x <= screenEdgeBuffer) {
				return true;
			} else if (enemy.t.position.x <= -LevelBoundaries.dimensions.x) {
				return true;
			}
		} else if (direction.x > 0) { // moving Right
			if (onScreenPosition.x >= CameraController.mainCamera.pixelWidth - screenEdgeBuffer) {
				return true;
			} else if (enemy.t.position.x >= LevelBoundaries.dimensions.x) {
				return true;
			}
		}

		if (direction.y < 0) { // moving Down
			if (onScreenPosition.y <= screenEdgeBuffer) {
				return true;
			} else if (enemy.t.position.y <= -LevelBoundaries.dimensions.y) {
				return true;
			}
		} else if (direction.y > 0) { // moving Up
			if (onScreenPosition.y >= CameraController.mainCamera.pixelHeight - screenEdgeBuffer) {
				return true;
			} else if (enemy.t.position.y >= LevelBoundaries.dimensions.y) {
				return true;
			}
		}

		return false;
	}

	private void EndKnockback () {
		this.enabled = false;
	}
}
