/*
 * Abstract per-frame enemy mover. Each Update first adds the subclass's GetMovementStep to the
 * position. It then negates the x or y component of direction when the enemy passes the screen
 * edge or the level boundary on the side it is heading toward. In Rotate mode it finally turns the
 * sprite to face direction. Subclasses set direction in InitialiseDirection and may change it
 * every step; the bounce check and facing code read that same field. In Flip mode, only a
 * horizontal flip changes the sprite's flipX.
 */
using EggTools;
using UnityEngine;

public abstract class EnemyMovementBase : MonoBehaviour {
	// Config
	[HideInInspector] public float speed = 1f;
	/// <summary>
	/// Serialized starting direction, pointing left; subclasses overwrite it on initialisation.
	/// </summary>
	[SerializeField] protected Vector2 direction = new Vector2(-1f, 0f);
	[SerializeField] protected Vector2 directionRandomisation = Vector2.zero;

	// Component References
	protected Transform t;
	[SerializeField] private Enemy enemy;

	// Direction References
	private static Vector2 normalRight = new Vector2(1f, 0f);
	private static Vector2 normalLeft = new Vector2(-1f, 0f);
	private static Vector2 normalTop = new Vector2(0f, -1f);
	private static Vector2 normalBottom = new Vector2(0f, 1f);

	private enum DirectionFacingBehaviour { Flip, Rotate };
	[SerializeField] private DirectionFacingBehaviour directionFacingBehaviour = DirectionFacingBehaviour.Flip;

	// ---------------------

	public abstract void InitialiseDirection (int _initialX);
	protected abstract Vector3 GetMovementStep();

	protected virtual void Awake() {
		t = transform; // Cache Component
	}

	private void Update() {
		t.position += GetMovementStep();
		CheckEdgeBouncing();
		RotateInMovementDirection();
	}

	// Bounce Direction off edge of the screen
	private void CheckEdgeBouncing() {
		// Screen coordinates are in pixels from the bottom-left corner, so 0 and pixelWidth or
		// pixelHeight are the edges.
		Vector2 onScreenPosition = CameraController.mainCamera.WorldToScreenPoint(t.position);

		// Only the edge being moved toward is tested. An enemy that overshoots the right edge
		// flips to negative x, and the next frame only checks the left edge, so it is not flipped
		// straight back.
		if (direction.x > 0f) { // moving Right
			if (onScreenPosition.x >= CameraController.mainCamera.pixelWidth || enemy.t.position.x >= LevelBoundaries.dimensions.x) {
				FlipHorizontal();
			}
		} else if (direction.x < 0f) { // moving Left
			if (onScreenPosition.x <= 0 || enemy.t.position.x <= -LevelBoundaries.dimensions.x) {
				FlipHorizontal();
			}
		}

		if (direction.y > 0f) { // moving Up
			if (onScreenPosition.y >= CameraController.mainCamera.pixelHeight || enemy.t.position.y >= LevelBoundaries.dimensions.y) {
				FlipVertical();
			}
		} else if (direction.y < 0f) { // moving Down
			if (onScreenPosition.y <= 0 || enemy.t.position.y <= -LevelBoundaries.dimensions.y) {
				FlipVertical();
			}
		}
	}

	private void FlipHorizontal() {
		direction.x = -direction.x;
		SetSpriteFlipByDirection();
	}

	private void FlipVertical() {
		direction.y = -direction.y;
	}

	private void BounceDirection(Vector3 normal) {
		Debug.Log($"Bounce: {normal}");
		this.direction = Vector3.Reflect(direction, normal);
		SetSpriteFlipByDirection();
	}

	protected void SetSpriteFlipByDirection() {
		if (directionFacingBehaviour != DirectionFacingBehaviour.Flip) return;

		// Direction x 0.3 rounds to 0 and keeps the old flip; x 0.8 rounds to 1 and sets facing.
		int horizontalFacingDirection = Mathf.RoundToInt(direction.x);
		if (horizontalFacingDirection == 0) return; // Maintain previous value until we have a horizontal direction.
		enemy.spriteRenderer.flipX = EggHelper.GetSpriteFlipByDirection(horizontalFacingDirection);
	}

	private void RotateInMovementDirection() {
		// Ignore if we're not using the Rotation mode.
		if (directionFacingBehaviour != DirectionFacingBehaviour.Rotate) return;

		// Angle in degrees about z: direction (0, 1) gives 90, and (-1, 0) gives 180.
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		enemy.spriteRenderer.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
