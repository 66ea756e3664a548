/*
 * Moves in a fixed direction, set once at spawn, at constant speed scaled by frame time.
 */
using UnityEngine;

public class MoveInStraightLine : EnemyMovementBase {
	// INFO:
	// Moves in a straight line

	public override void InitialiseDirection (int _initialX) {
		direction.x = _initialX;

		// Randomise spawn direction
		if (directionRandomisation != Vector2.zero) {
			// initialX -1 with a y offset of 0.5 gives (-1, 0.5), normalised to about (-0.894,
			// 0.447).
			this.direction.x += Random.Range(-directionRandomisation.x, directionRandomisation.x);
			this.direction.y += Random.Range(-directionRandomisation.y, directionRandomisation.y);
			this.direction.Normalize();
		}

		// Set Initial Flip
		SetSpriteFlipByDirection();
	}

	protected override Vector3 GetMovementStep () {
		float actualSpeed = speed * Time.deltaTime;
		return new Vector3(direction.x * actualSpeed, direction.y * actualSpeed, 0f);
	}
}
