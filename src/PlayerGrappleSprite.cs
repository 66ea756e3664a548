/*
 * Drives the grabber sprite. While no chain is held, Update picks the nearest enemy in grab range
 * and moves the shimmer highlight when that enemy changes, and LateUpdate points the grabber at
 * it. While a chain is held, the grabber sits on the first grappled enemy in its closed state.
 * PlayerGrapple calls ClearShimmers when it tags an enemy.
 */
using UnityEngine;

public class PlayerGrappleSprite : MonoBehaviour
{
    private Player player;
    private PlayerGrapple cGrapple;

    private Enemy nearestEnemy;
    /// <summary>
    /// Kept so the highlight is switched only when the nearest enemy changes, not every frame.
    /// </summary>
    private Enemy nearestEnemyOnPreviousFrame;

    public SpriteRenderer grabberSprite;
    public Transform grabberSpritePivot;

    [SerializeField] private float grabberOpenX = 0.5f;
    [SerializeField] private float grabberClosedX = -0.5f;
    [SerializeField] private float grabberReachingX = 1.25f;

    [SerializeField] private Sprite grabberSpriteOpen;
    [SerializeField] private Sprite grabberSpriteClosed;

    void Awake()
    {
        player = GetComponent<Player>();
        cGrapple = GetComponent<PlayerGrapple>();
    }

	void Start()
	{
		UpdateGrabberSprite();
	}

    void Update()
    {
        if (GamePause.IsPaused()) { return; }

        // While a chain is held, no search runs and nearestEnemy keeps the value left by
        // ClearShimmers.
        if (cGrapple.grappleActive) { return; }

        nearestEnemyOnPreviousFrame = nearestEnemy;
        nearestEnemy = EnemySpawner.GetClosestEnemy(player.t.position, (player.config.grappleGrabRange * player.auxConfig.grappleGrabRange));

        if (nearestEnemy != nearestEnemyOnPreviousFrame)
        {
            if (nearestEnemyOnPreviousFrame != null) { nearestEnemyOnPreviousFrame.SetShimmersActive(false); }
            if (nearestEnemy != null) { nearestEnemy.SetShimmersActive(true); }
        }
    }

    void LateUpdate()
    {
        // Runs after every Update, so the sprite uses this frame's nearest enemy and chain state.
        UpdateGrabberSprite();
    }

    public void ClearShimmers()
    {
        if (nearestEnemyOnPreviousFrame != null) { nearestEnemyOnPreviousFrame.SetShimmersActive(false); }
        if (nearestEnemy != null) { nearestEnemy.SetShimmersActive(false); }
        // Forgotten so that the next nearest enemy, even the same one, is highlighted again.
        nearestEnemy = null;
    }

    void UpdateGrabberSprite()
    {
        SetGrappleSpriteState();

        Transform target = null;

        if (cGrapple.grappleActive)
        {
            // With a chain, the pivot is moved onto the first grappled enemy but is still rotated
            // by the angle from the player to it.
            target = cGrapple.GetFirstGrappledEnemy().t;
            grabberSpritePivot.position = target.position;
        }
        else
        {
            // Without a chain the pivot returns to the player; with no enemy in range, it keeps
            // its last rotation.
            grabberSpritePivot.localPosition = Vector3.zero;

            if (nearestEnemy)
            {
                target = nearestEnemy.t;
            }
            else
            {
                return;
            }
        }

        PointGrappleAtTarget(target);
    }

    void PointGrappleAtTarget(Transform target)
    {
        Vector3 pos = target.position;
        pos.z = 0;
        Vector3 me = player.t.position;
        pos.x = pos.x - me.x;
        pos.y =  pos.y - me.y;
        // Angle of the player-to-target vector in degrees. For example, a target one unit left and
        // one unit up gives 135, which also flips the player sprite below.
        float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;
        grabberSpritePivot.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        // if target is to left of player, flip player's sprite renderer.

        if (pos.x < 0f)
        {
            player.spriteRenderer.flipX = true;
        }
        else
        {
            player.spriteRenderer.flipX = false;
        }
    }

    void SetGrappleSpriteState()
    {
        Sprite sprite;

        Vector3 grabberSpritePos = Vector3.zero;

        // The closed sprite sits at grabberClosedX while grappling. The open sprite sits at
        // grabberReachingX when an enemy is in range and at grabberOpenX otherwise.
        if (cGrapple.grappleActive)
        {
            sprite = grabberSpriteClosed;
            grabberSpritePos.x = grabberClosedX;
        }
        else
        {
            if (nearestEnemy != null)
            {
                sprite = grabberSpriteOpen;
                grabberSpritePos.x = grabberReachingX;
            }
            else
            {
                sprite = grabberSpriteOpen;
                grabberSpritePos.x = grabberOpenX;
            } 
        }

        grabberSprite.sprite = sprite;
        grabberSprite.transform.localPosition = grabberSpritePos;
    }
}
