/*
 * Homing mover that starts aimed at the player and turns toward the player each frame, at most
 * rotationSpeed × deltaTime radians per frame.
 */
using EggTools;
using UnityEngine;

public class MoveTowardsPlayer : EnemyMovementBase {
	// INFO:
	// Moves towards the player

	[SerializeField] private float rotationSpeed = 0.5f;

	private Transform playerTransform;
	
	protected override void Awake() {
		base.Awake();

		// Cache components
		this.playerTransform = Player.instance.t;
	}

	public override void InitialiseDirection (int _initialX) {
		direction = EggHelper.GetDirectionBetweenPoints2D(t.position, playerTransform.position, true);
	}

	protected override Vector3 GetMovementStep () {
		float actualSpeed = speed * Time.deltaTime;
		Vector2 optimalDirection = EggHelper.GetDirectionBetweenPoints2D(this.t.position, this.playerTransform.position, true);
		// A magnitude change of 0 keeps direction's length. At rotationSpeed 0.5 and 60 frames per
		// second, it turns about 0.0083 radians per frame.
		this.direction = Vector3.RotateTowards(this.direction, optimalDirection, (this.rotationSpeed * Time.deltaTime), 0f);
		return new Vector3(this.direction.x * actualSpeed, this.direction.y * actualSpeed, 0f);
	}
}
