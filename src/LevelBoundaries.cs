using UnityEngine;

/// <summary>
/// The playable area: a rectangle centred on the origin. The size is static so movement, knockback
/// and bullets can read it without a reference; this component sets it for the scene in Awake.
/// </summary>
public class LevelBoundaries : MonoBehaviour
{
    /// <summary>
    /// Half-extents of the level, e.g. (16, 9) allows x from -16 to 16 and y from -9 to 9.
    /// </summary>
    public static Vector2 dimensions = new Vector2(16f, 9f);

    [SerializeField] private Vector2 levelDimensions = new Vector2(16f, 9f);

    private void Awake()
    {
        dimensions = levelDimensions;
    }

    public static Vector3 ClampPositionToLevelBoundaries(Vector3 position)
    {
        position.x = Mathf.Clamp(position.x, -dimensions.x, dimensions.x);
        position.y = Mathf.Clamp(position.y, -dimensions.y, dimensions.y);
        return position;
    }

    public static bool PositionIsOutsideLevelBoundaries(Vector3 position)
    {
        return position.x < -dimensions.x || position.x > dimensions.x
            || position.y < -dimensions.y || position.y > dimensions.y;
    }
}
