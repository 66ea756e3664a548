using UnityEngine;

/// <summary>
/// An enemy bullet: flies in a straight line, hurts the player on touch and despawns once it
/// leaves the level. The grapple beam can absorb it for energy.
/// </summary>
public class Bullet : Actor
{
    public enum BulletSize { Small, Large }

    public BulletSize bulletSize;
    [SerializeField] private float speed = 5f;

    private Vector2 direction;
    private ShootBaseEnemy owner;

    protected override void Awake()
    {
        bullet = this;
        actorType = ActorType.Bullet;
        base.Awake();
    }

    /// <summary>
    /// Called on every spawn from the pool; the owner is told when this bullet despawns.
    /// </summary>
    public void Initialise(Vector2 _direction, ShootBaseEnemy _owner)
    {
        direction = _direction;
        owner = _owner;
        health = 1;
    }

    private void Update()
    {
        t.position += new Vector3(direction.x, direction.y, 0f) * (speed * Time.deltaTime);

        if (LevelBoundaries.PositionIsOutsideLevelBoundaries(t.position))
        {
            Despawn();
        }
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject != Player.instance.gameObject) return;

        Player.instance.Damage(1);
        Kill();
    }

    public override void Despawn()
    {
        if (owner != null)
        {
            owner.BulletDespawned(this);
            owner = null;
        }
        base.Despawn();
    }
}
