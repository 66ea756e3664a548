/*
 * Each frame after movement, moves this object back inside the level boundaries if its position
 * lies outside them.
 */
using UnityEngine;

public class ClampPlayerToLevelBoundaries : MonoBehaviour
{
    private Transform t;
    private Camera cam;

    private void Awake()
    {
        t = transform;
        cam = Camera.main;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the clamp applies to the position left by this
    /// frame's movement.
    /// </summary>
    private void LateUpdate()
    {
        if (LevelBoundaries.PositionIsOutsideLevelBoundaries(t.position))
        {
            t.position = LevelBoundaries.ClampPositionToLevelBoundaries(t.position);
        }
    }
}
