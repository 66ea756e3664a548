/*
 * Builds a fresh set of Gameplay scene assets in Create: the player config, five powerup prefabs,
 * the player death effect, the health heart, the score popup and the pool list. Each prefab is
 * assembled from Kit objects and components, wired with Kit.Set once its parts exist, and frozen
 * with Engine.MakePrefab. The pool array stays private until Pools, which first parents the score
 * popup pool under the HUD and then hands the array over. The builders for enemies, bullets,
 * pickups and effects share ShimmerObject, Circle and Sprites, and Game reads the layer names here
 * for its pickup collision setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The Gameplay scene's assets as the project holds them: the robot's and the enemies' configs,
    /// and the prefabs that the pools, the powerup spawner, the HUD and the player instantiate
    /// (enemies, bullets, pickups, powerups, score popup, hearts, effects). Art and sound are blank
    /// placeholders. Made fresh for each build of the scene.
    /// </summary>
    public class GameplayAssets
    {
        /// <summary>
        /// Prefabs are put on these layers by name through Layer; Game uses the pickup and player
        /// layers so that pickups collide only with the player.
        /// </summary>
        public const string layerPlayer = "Player";
        public const string layerEnemies = "Enemies";
        public const string layerEnemyBullets = "EnemyBullets";
        public const string layerPickups = "Pickups";

        public PlayerConfig playerConfig;

        /// <summary>
        /// Powerups are kept as ready prefabs rather than pools; Powerup sets them to Destroy on
        /// despawn.
        /// </summary>
        public Pickup pickupHealthHeart, pickupSpeedBoost, pickupShieldBoost, pickupBeamBoost, pickupNukePiece;
        public GameObject playerDeathEffect;
        public Image healthHeart;
        public ScorePopup scorePopup;

        /// <summary>
        /// Built once in Create and handed out as the same array by Pools, so changes made there
        /// land in these Pool objects.
        /// </summary>
        private Pool[] pools;

        public static GameplayAssets Create()
        {
            GameplayAssets assets = new GameplayAssets();
            // Field-name and value pairs: dash speed 14 is twice the normal 7, and standing still
            // regenerates energy at 16, twice the 8 regained while moving.
            assets.playerConfig = Kit.Asset<PlayerConfig>("PlayerConfig",
                "speedNormal", 7f, "speedDash", 14f, "dashEnergyPerSecond", 40f,
                "energyRegenWhenMoving", 8f, "energyRegenWhenStationary", 16f, "energyRegenMultiplierWhenNothingGrappled", 1.5f,
                "energyGainFromSmallBullets", 5f, "energyGainFromLargeBullets", 10f, "energyGainFromBatteries", 20f,
                "grappleGrabRange", 6f, "stunDurationOnGrapple", 5f, "stunDuration", 2f,
                "startNukes", 1, "maxNukes", 3, "nukePickupsPerNuke", 3, "maxShields", 3);

            // The last argument adds a level gauge: speed, shield and beam boosts get one, health
            // hearts and nuke pieces do not; the text term is the popup's localisation key.
            assets.pickupHealthHeart = Powerup("Powerup_HealthHeart", Pickup.PickupType.HealthHeart, "GAME_UI_Powerup_Health", new Color(1f, 0.3f, 0.4f), false);
            assets.pickupSpeedBoost = Powerup("Powerup_SpeedBoost", Pickup.PickupType.SpeedBoost, "GAME_UI_Powerup_Speed", new Color(0.3f, 1f, 0.4f), true);
            assets.pickupShieldBoost = Powerup("Powerup_ShieldBoost", Pickup.PickupType.ShieldBoost, "GAME_UI_Powerup_Shield", new Color(0.3f, 0.6f, 1f), true);
            assets.pickupBeamBoost = Powerup("Powerup_BeamBoost", Pickup.PickupType.BeamBoost, "GAME_UI_Powerup_Beam", new Color(1f, 0.9f, 0.3f), true);
            assets.pickupNukePiece = Powerup("Powerup_NukePiece", Pickup.PickupType.NukePiece, "GAME_UI_Powerup_Nuke", new Color(1f, 0.5f, 0.1f), false);

            // Plays six frames on enable, then uses DestroyObject, since this effect has no
            // Poolable to return to.
            assets.playerDeathEffect = SpriteEffect("FX_PlayerDeath", 6, "DestroyObject");
            Engine.MakePrefab(assets.playerDeathEffect);

            assets.healthHeart = Ui.Image("HealthHeart", null);
            // The flash is added disabled, so hearts made from this prefab stay steady until it is
            // switched on; 0.15 is its flash interval.
            Kit.Add<FlashComponent>(assets.healthHeart.gameObject, "flashInterval", 0.15f).enabled = false;
            Engine.MakePrefab(assets.healthHeart.gameObject);

            assets.scorePopup = ScorePopupPrefab();

            // Every enemy passes this as its tier-1 sprite colour; Enemy puts white in front of it
            // for tier 0.
            Color ghostTier = new Color(1f, 0.45f, 0.6f);
            // After the config, enemy pools take homing, rotate-to-face, direction randomisation
            // and start size: Skull and Grabber home on the player, Torpedo rotates to face its
            // heading, and the rest move straight and flip. The effect pools here are the ones the
            // prefabs name as their death effects, such as FXEnemyDeath and FXBulletDeathSmall.
            assets.pools = new[]
            {
                EnemyPool(Poolable.ObjectType.Enemy0_SmallGhost, Enemy("SmallGhost", 10, 2f, 0f, 0, 0f, false, Bullet.BulletSize.Small, false, ghostTier), false, false, new Vector2(0f, 0.6f), 8),
                EnemyPool(Poolable.ObjectType.Enemy0_Pumpkin, Enemy("Pumpkin", 10, 2f, 0f, 0, 0f, false, Bullet.BulletSize.Small, false, ghostTier), false, false, new Vector2(0f, 0.6f), 2),
                EnemyPool(Poolable.ObjectType.Enemy1_LargeGhost, Enemy("LargeGhost", 20, 1.5f, 6f, 1, 0.2f, false, Bullet.BulletSize.Large, false, ghostTier), false, false, new Vector2(0f, 0.4f), 6),
                EnemyPool(Poolable.ObjectType.Enemy2_Skull, Enemy("Skull", 30, 1.5f, 0f, 0, 0f, false, Bullet.BulletSize.Small, false, ghostTier), true, false, Vector2.zero, 6),
                EnemyPool(Poolable.ObjectType.Enemy3_EvilSun, Enemy("EvilSun", 40, 1f, 5f, 1, 0.2f, false, Bullet.BulletSize.Small, true, ghostTier), false, false, new Vector2(0.3f, 1f), 4),
                EnemyPool(Poolable.ObjectType.Enemy4_Grabber, Enemy("Grabber", 50, 2.5f, 0f, 0, 0f, false, Bullet.BulletSize.Small, false, ghostTier), true, false, Vector2.zero, 4),
                EnemyPool(Poolable.ObjectType.Enemy5_Torpedo, Enemy("Torpedo", 30, 4f, 0f, 0, 0f, false, Bullet.BulletSize.Small, false, ghostTier), false, true, new Vector2(0f, 1f), 4),
                EnemyPool(Poolable.ObjectType.Enemy6_Gunner, Enemy("Gunner", 40, 1.5f, 4f, 3, 0.25f, true, Bullet.BulletSize.Small, false, ghostTier), false, false, new Vector2(0f, 0.5f), 4),

                BulletPool(Poolable.ObjectType.BulletSmall, Bullet.BulletSize.Small, Poolable.ObjectType.FXBulletDeathSmall),
                BulletPool(Poolable.ObjectType.BulletLarge, Bullet.BulletSize.Large, Poolable.ObjectType.FXBulletDeathLarge),

                PickupPool(Poolable.ObjectType.PickupBattery, Pickup.PickupType.EnergyPellet, new Color(1f, 0.9f, 0.2f), 0.5f),
                PickupPool(Poolable.ObjectType.PickupShield, Pickup.PickupType.ShieldRestock, new Color(0.3f, 0.6f, 1f), 0.5f),
                PickupPool(Poolable.ObjectType.PickupCoin, Pickup.PickupType.Coin, new Color(1f, 0.8f, 0.1f), 0.5f),

                EffectPool(Poolable.ObjectType.FXEnemyDeath, 5, 8),
                EffectPool(Poolable.ObjectType.FXEnemySpawn, 5, 6),
                EffectPool(Poolable.ObjectType.FXEnemyDespawn, 4, 8),
                EffectPool(Poolable.ObjectType.FXBulletDeathSmall, 3, 10),
                EffectPool(Poolable.ObjectType.FXBulletDeathLarge, 3, 6),
                EffectPool(Poolable.ObjectType.PowerupExpire, 4, 6),
                ParticlePool(Poolable.ObjectType.FXEnergyGain),
                ParticlePool(Poolable.ObjectType.FXShieldGain),
                ParticlePool(Poolable.ObjectType.FXCoinAcquire),
                HelperPool(),
                new Pool { objectType = Poolable.ObjectType.ScorePopup, prefab = assets.scorePopup.GetComponent<Poolable>(), startSize = 10, topUpAmount = 5 },
            };
            return assets;
        }

        /// <summary>
        /// The PoolManager's pools; score popups are made under the HUD's popup area.
        /// </summary>
        public Pool[] Pools(Transform scorePopupParent)
        {
            // Only the ScorePopup entry changes; it is set on the stored Pool, so every later call
            // sees the newest parent.
            foreach (Pool pool in pools)
            {
                if (pool.objectType == Poolable.ObjectType.ScorePopup)
                {
                    pool.parentOverride = scorePopupParent;
                }
            }
            return pools;
        }

        /// <summary>
        /// Unity's LayerMask.NameToLayer gives -1 for a name missing from the project's layers, and
        /// -1 is not a valid value for GameObject.layer.
        /// </summary>
        public static int Layer(string name)
        {
            return LayerMask.NameToLayer(name);
        }

        // ---- Enemies ----

        private static EnemyConfig Enemy(string name, int points, float moveSpeed, float shootDelay, int volleyCount, float volleyDelay, bool aimEach, Bullet.BulletSize bulletSize, bool radial, Color tierOneColour)
        {
            // radialBullets is 8 for every enemy, though only EvilSun passes radial true; Gunner
            // alone aims each bullet of its three-shot volley.
            EnemyConfig config = Kit.Asset<EnemyConfig>("EnemyConfig_" + name,
                "points", points, "moveSpeed", moveSpeed, "shootDelay", shootDelay, "volleyCount", volleyCount, "volleyDelay", volleyDelay,
                "aimEveryBulletInVolley", aimEach, "bulletSize", bulletSize, "radialShot", radial, "radialBullets", 8);
            // Index 0 keeps EnemyTierConfig's defaults and index 1 sets its own x values;
            // spriteColours below also has two entries, white for tier 0 and the caller's colour
            // for tier 1.
            config.tierModifiers = new[]
            {
                new EnemyTierConfig(),
                new EnemyTierConfig { xPoints = 2, xMoveSpeed = 1.3f, xShootDelay = 0.7f, xVolleyCount = 2, xVolleyDelay = 0.75f },
            };
            config.spriteColours = new[] { Color.white, tierOneColour };
            return config;
        }

        /// <summary>
        /// An enemy: the trigger collider and the Enemy with its movement, stun, knockback and
        /// shooting on the root; the animated sprite (spin for the stun, bob, flipbook), the
        /// highlight shimmer, stun and dust particles, the shield and a sound player below it.
        /// </summary>
        private static Pool EnemyPool(Poolable.ObjectType type, EnemyConfig config, bool homing, bool rotateToFace, Vector2 randomisation, int startSize)
        {
            // The root holds the enemies layer, a 0.6 trigger circle and a Rigidbody2D; the
            // visuals sit on children, so spinning and bobbing the Sprite child move only that
            // child and never the root's collider.
            GameObject root = Kit.Object(type.ToString());
            root.layer = Layer(layerEnemies);
            Circle(root, 0.6f, true);
            Kit.Add<Rigidbody2D>(root);

            GameObject spriteObject = Kit.Object("Sprite", root);
            SpriteRenderer sprite = Kit.Add<SpriteRenderer>(spriteObject);
            sprite.sprite = Kit.Sprite(type + "_0");
            // Added disabled, so the sprite stays still until the component is enabled, then turns
            // 720 degrees a second about z.
            Kit.Add<RotateConstantly>(spriteObject, "rotation", new Vector3(0f, 0f, 720f), "useScaledBackgroundTime", false).enabled = false;
            Kit.Add<SinusoidalWave>(spriteObject, "amplitude", new Vector3(0f, 0.15f, 0f));
            // Loops two frames, type_0 and type_1, at 0.25 s each from a random starting frame;
            // the renderer above starts on type_0, the same sprite as frame 0.
            Kit.Add<SimpleSpriteAnimation>(spriteObject, "spriteRenderer", sprite, "sprites", Sprites(type.ToString(), 2), "frameTime", 0.25f,
                "playOnStart", true, "playOnEnable", true, "startOnRandomFrame", true, "actionOnFinish", "Loop");

            // The shimmer sprite is named after the type, e.g. Enemy2_Skull_Shimmer.
            Shimmer shimmer = ShimmerObject(root, type + "_Shimmer");
            ParticleSystem stunned = Kit.Add<ParticleSystem>(Kit.Object("StunnedParticles", root));
            ParticleSystem dust = Kit.Add<ParticleSystem>(Kit.Object("DustyParticles", root, false));
            GameObject shield = Kit.Object("Shield", root, false);
            Kit.Add<SpriteRenderer>(shield).sprite = Kit.Sprite("Enemy_Shield");
            EggSoundPlayer sound = Ui.SoundPlayer(Kit.Object("SoundPlayer", root));

            // Components are added bare and wired afterwards with Kit.Set, because Enemy and its
            // parts point at each other and each must exist before the other can reference it.
            Enemy enemy = Kit.Add<Enemy>(root);
            PoolableEnemy poolable = Kit.Add<PoolableEnemy>(root, "poolObjectType", type, "enemy", enemy);
            // homing picks MoveTowardsPlayer with rotation speed 1.5, otherwise
            // MoveInStraightLine; the cast gives the conditional a common EnemyMovementBase type,
            // and both kinds get the same enemy, randomisation and facing mode on the next line.
            EnemyMovementBase movement = homing ? (EnemyMovementBase)Kit.Add<MoveTowardsPlayer>(root, "rotationSpeed", 1.5f) : Kit.Add<MoveInStraightLine>(root);
            Kit.Set(movement, "enemy", enemy, "directionRandomisation", randomisation, "directionFacingBehaviour", rotateToFace ? "Rotate" : "Flip");
            // The rotation speed curve runs linearly from 1 at time 0 down to 0.1 at time 1.
            EnemyStun stun = Kit.Add<EnemyStun>(root, "cEnemy", enemy, "stunnedParticles", stunned, "spriteTintColour", new Color(0.6f, 0.8f, 1f),
                "spriteRotationSpeedCurve", AnimationCurve.Linear(0f, 1f, 1f, 0.1f));
            Knockback knockback = Kit.Add<Knockback>(root, "enemy", enemy, "dustyParticles", dust, "soundOnImpact", new[] { Kit.Clip("Enemy_Impact1"), Kit.Clip("Enemy_Impact2") });
            ShootBaseEnemy shoot = Kit.Add<ShootBaseEnemy>(root);
            EnemyShootTimer shootTimer = Kit.Add<EnemyShootTimer>(root, "cShoot", shoot);
            FlashSpriteRendererColour flash = Kit.Add<FlashSpriteRendererColour>(root);

            // Every enemy starts with health 1 and returns to its pool on despawn; its death
            // effect comes from the FXEnemyDeath pool built in Create, and shimmers holds just the
            // one shimmer made above.
            Kit.Set(enemy, "health", 1, "actorType", Actor.ActorType.Enemy, "spriteRenderer", sprite, "soundPlayer", sound, "poolable", poolable,
                "despawnBehaviour", "ReturnToPool", "deathEffectPoolable", Poolable.ObjectType.FXEnemyDeath, "soundOnDeath", Kit.Clip("Enemy_Death"),
                "shimmers", new[] { shimmer }, "soundOnDamage", Kit.Clip("Enemy_Damage"),
                "config", config, "cSprite", sprite, "cMovement", movement, "cShoot", shoot, "cShootTimer", shootTimer, "cKnockback", knockback,
                "cStun", stun, "cFlashSprite", flash, "stunnedParticles", stunned, "shieldSprite", shield);

            Engine.MakePrefab(root);
            // Start sizes differ per enemy type (SmallGhost 8, Pumpkin 2); the top-up amount is 4
            // for all of them.
            return new Pool { objectType = type, prefab = poolable, startSize = startSize, topUpAmount = 4 };
        }

        // ---- Bullets ----

        private static Pool BulletPool(Poolable.ObjectType type, Bullet.BulletSize size, Poolable.ObjectType deathEffect)
        {
            GameObject root = Kit.Object(type.ToString());
            root.layer = Layer(layerEnemyBullets);
            // Size picks both numbers: Large bullets get a 0.35 collider and speed 4, Small ones
            // 0.2 and speed 5.
            Circle(root, size == Bullet.BulletSize.Large ? 0.35f : 0.2f, true);
            Kit.Add<Rigidbody2D>(root);
            GameObject spriteObject = Kit.Object("Sprite", root);
            SpriteRenderer sprite = Kit.Add<SpriteRenderer>(spriteObject);
            sprite.sprite = Kit.Sprite(type.ToString());
            EggSoundPlayer sound = Ui.SoundPlayer(Kit.Object("SoundPlayer", root));

            Bullet bullet = Kit.Add<Bullet>(root, "bulletSize", size, "speed", size == Bullet.BulletSize.Large ? 4f : 5f);
            PoolableBullet poolable = Kit.Add<PoolableBullet>(root, "poolObjectType", type, "bullet", bullet);
            // The death effect comes from the pool matching the size, FXBulletDeathSmall or
            // FXBulletDeathLarge, passed in from Create.
            Kit.Set(bullet, "health", 1, "actorType", Actor.ActorType.Bullet, "spriteRenderer", sprite, "soundPlayer", sound, "poolable", poolable,
                "despawnBehaviour", "ReturnToPool", "deathEffectPoolable", deathEffect);

            Engine.MakePrefab(root);
            // Both bullet pools start at 30 objects and top up by 10, the largest start size and
            // top-up in this file.
            return new Pool { objectType = type, prefab = poolable, startSize = 30, topUpAmount = 10 };
        }

        // ---- Pickups ----

        /// <summary>
        /// A pickup's body: trigger collider, sprite with its expiry flash, a rainbow flash on the
        /// shimmer behind it.
        /// </summary>
        private static Pickup PickupObject(string name, Pickup.PickupType type, Color colour, float delayBeforeCollectible, bool powerup, out GameObject root)
        {
            // Shared by pooled pickups and powerups; the out root lets each caller add its
            // Poolable or level gauge and then call MakePrefab itself, since this method does not.
            // Powerups get a 0.8 collider and a 10 s activeTime, other pickups 0.5 and 6 s.
            root = Kit.Object(name);
            root.layer = Layer(layerPickups);
            CircleCollider2D collider = Circle(root, powerup ? 0.8f : 0.5f, true);
            GameObject spriteObject = Kit.Object("Sprite", root);
            SpriteRenderer sprite = Kit.Add<SpriteRenderer>(spriteObject);
            sprite.sprite = Kit.Sprite(name);
            Shimmer shimmer = ShimmerObject(root, name + "_Shimmer");
            FlashSpriteRenderer flash = Kit.Add<FlashSpriteRenderer>(spriteObject, "spriteRenderers", new[] { sprite }, "flashInterval", 0.08f);
            flash.enabled = false;
            // Both flashes start disabled at a 0.08 interval; the rainbow one drives the shimmer's
            // own renderer, read back from the Shimmer built just above.
            FlashSpriteRenderer rainbowFlash = Kit.Add<FlashSpriteRenderer>(shimmer.gameObject, "spriteRenderers", new[] { shimmer.spriteRenderer }, "flashInterval", 0.08f);
            rainbowFlash.enabled = false;
            return Kit.Add<Pickup>(root, "pickupType", type, "fxColour", colour, "delayBeforeCollectible", delayBeforeCollectible, "activeTime", powerup ? 10f : 6f,
                "cFlashSprite", flash, "cFlashSpriteRainbow", rainbowFlash, "shimmer", shimmer, "cCollider", collider, "isPowerup", powerup,
                "effectsOnExpire", spriteObject.transform);
        }

        private static Pool PickupPool(Poolable.ObjectType type, Pickup.PickupType pickupType, Color colour, float delayBeforeCollectible)
        {
            // Pooled pickups are never powerups; each of the three callers passes 0.5 as the delay
            // before the pickup can be collected.
            Pickup pickup = PickupObject(type.ToString(), pickupType, colour, delayBeforeCollectible, false, out GameObject root);
            PoolablePickup poolable = Kit.Add<PoolablePickup>(root, "poolObjectType", type, "pickup", pickup);
            // Set after the Poolable exists, since Pickup and Poolable reference each other.
            Kit.Set(pickup, "despawnBehaviour", "ReturnToPool", "poolable", poolable);
            Engine.MakePrefab(root);
            return new Pool { objectType = type, prefab = poolable, startSize = 5, topUpAmount = 5 };
        }

        /// <summary>
        /// A powerup that PowerupSpawner instantiates: destroyed when taken or expired; the level-up
        /// ones carry the gauge of the player's current level.
        /// </summary>
        private static Pickup Powerup(string name, Pickup.PickupType type, string textTerm, Color colour, bool levelGauge)
        {
            // Powerups use no collect delay and Destroy on despawn, so unlike PickupPool they get
            // no Poolable.
            Pickup pickup = PickupObject(name, type, colour, 0f, true, out GameObject root);
            Kit.Set(pickup, "despawnBehaviour", "Destroy", "popupTextLocKey", textTerm);
            if (levelGauge)
            {
                GameObject gauge = Kit.Object("PowerupLevelGauge", root);
                // The gauge's six sprites are PowerupLevel_0 to PowerupLevel_5, and its renderer
                // sits on the gauge object, not on the pickup's Sprite child.
                Kit.Add<PowerupLevelGauge>(gauge, "spriteRend", Kit.Add<SpriteRenderer>(gauge), "pickup", pickup, "levelSprites", Sprites("PowerupLevel", 6));
            }
            Engine.MakePrefab(root);
            return pickup;
        }

        // ---- Effects, score popup, helper ----

        /// <summary>
        /// A flipbook effect that plays once each time it is enabled, then does its finish action.
        /// </summary>
        private static GameObject SpriteEffect(string name, int frames, string actionOnFinish)
        {
            // actionOnFinish is a string: the player death effect passes DestroyObject, and
            // EffectPool passes ReturnToPool.
            GameObject root = Kit.Object(name);
            SpriteRenderer sprite = Kit.Add<SpriteRenderer>(root);
            Kit.Add<SimpleSpriteAnimation>(root, "spriteRenderer", sprite, "sprites", Sprites(name, frames), "frameTime", 0.06f,
                "playOnStart", false, "playOnEnable", true, "actionOnFinish", actionOnFinish);
            return root;
        }

        private static Pool EffectPool(Poolable.ObjectType type, int frames, int startSize)
        {
            // The animation needs the Poolable to return to, so it is linked here once the
            // Poolable exists; frame counts across callers range from 3 to 5.
            GameObject root = SpriteEffect(type.ToString(), frames, "ReturnToPool");
            Poolable poolable = Kit.Add<Poolable>(root, "poolObjectType", type);
            Kit.Set(root.GetComponent<SimpleSpriteAnimation>(), "poolable", poolable);
            Engine.MakePrefab(root);
            return new Pool { objectType = type, prefab = poolable, startSize = startSize, topUpAmount = 5 };
        }

        /// <summary>
        /// A particle burst that returns to its pool when the system stops (stop action Callback).
        /// </summary>
        private static Pool ParticlePool(Poolable.ObjectType type)
        {
            GameObject root = Kit.Object(type.ToString());
            ParticleSystem particles = Kit.Add<ParticleSystem>(root);
            // MainModule is a struct view over the system, so setting its fields writes through
            // without reassigning it; each burst lasts 0.5 s, plays once and starts on awake.
            ParticleSystem.MainModule main = particles.main;
            main.duration = 0.5f;
            main.loop = false;
            main.playOnAwake = true;
            main.stopAction = ParticleSystemStopAction.Callback;
            PoolableParticleSystem poolable = Kit.Add<PoolableParticleSystem>(root, "poolObjectType", type);
            Engine.MakePrefab(root);
            // All three particle pools use a start size and top-up of 5.
            return new Pool { objectType = type, prefab = poolable, startSize = 5, topUpAmount = 5 };
        }

        /// <summary>
        /// The arrow that marks one of the last enemies of a wave; the enemy returns it.
        /// </summary>
        private static Pool HelperPool()
        {
            GameObject root = Kit.Object("FXRemainingEnemyHelper");
            SpriteRenderer sprite = Kit.Add<SpriteRenderer>(root);
            Kit.Add<SimpleSpriteAnimation>(root, "spriteRenderer", sprite, "sprites", Sprites("FXRemainingEnemyHelper", 2), "frameTime", 0.2f,
                "playOnStart", false, "playOnEnable", true, "actionOnFinish", "Loop");
            // Loops two frames at 0.2 s until it is returned to the pool, since Loop never
            // finishes on its own.
            Poolable poolable = Kit.Add<Poolable>(root, "poolObjectType", Poolable.ObjectType.FXRemainingEnemyHelper);
            Engine.MakePrefab(root);
            return new Pool { objectType = Poolable.ObjectType.FXRemainingEnemyHelper, prefab = poolable, startSize = 4, topUpAmount = 4 };
        }

        private static ScorePopup ScorePopupPrefab()
        {
            GameObject root = Kit.Object("ScorePopup");
            // RectTransform and Text make this a UI object, which is why Pools gives its pool the
            // HUD's popup area as parent.
            RectTransform rect = Kit.Add<RectTransform>(root);
            Text text = Kit.Add<Text>(root);
            ScorePopup popup = Kit.Add<ScorePopup>(root, "rectTransform", rect, "cText", text, "displayDuration", 1.5f, "riseSpeed", 25f);
            PoolableScorePopup poolable = Kit.Add<PoolableScorePopup>(root, "poolObjectType", Poolable.ObjectType.ScorePopup, "scorePopup", popup);
            // Popup and Poolable refer to each other, so this link waits until both are added;
            // Create later reads the Poolable back with GetComponent for the score popup pool.
            Kit.Set(popup, "poolable", poolable);
            Engine.MakePrefab(root);
            return popup;
        }

        // ---- Shared parts ----

        /// <summary>
        /// The glow behind a character or pickup.
        /// </summary>
        public static Shimmer ShimmerObject(GameObject parent, string spriteName)
        {
            // Public so other builders can reuse it; the Shimmer gets the renderer as
            // spriteRenderer, which PickupObject reads back for its rainbow flash.
            GameObject go = Kit.Object("Shimmer", parent);
            SpriteRenderer sprite = Kit.Add<SpriteRenderer>(go);
            sprite.sprite = Kit.Sprite(spriteName);
            return Kit.Add<Shimmer>(go, "spriteRenderer", sprite);
        }

        /// <summary>
        /// Every caller in this file passes trigger true, so none of these colliders is solid.
        /// </summary>
        public static CircleCollider2D Circle(GameObject go, float radius, bool trigger)
        {
            CircleCollider2D collider = Kit.Add<CircleCollider2D>(go);
            collider.radius = radius;
            collider.isTrigger = trigger;
            return collider;
        }

        public static Sprite[] Sprites(string name, int count)
        {
            Sprite[] sprites = new Sprite[count];
            // Names run from name_0 to name_(count-1): Sprites("PowerupLevel", 6) gives
            // PowerupLevel_0 to PowerupLevel_5, and a count of 0 gives an empty array.
            for (int i = 0; i < count; i++)
            {
                sprites[i] = Kit.Sprite(name + "_" + i);
            }
            return sprites;
        }
    }
}
