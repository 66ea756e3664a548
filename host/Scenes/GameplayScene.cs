/*
 * Builds the whole gameplay stage in code at run time: one call to Build creates the managers, the
 * robot, the HUD canvas, the menu pages and the enemy pools. Components are attached with Kit.Add,
 * which takes a component type, the object and then field names with their values. GameplayAssets
 * supplies the prefabs, configs and pool definitions, and Kit.Sprite and Kit.Clip look up art and
 * sound by name. A few objects are made before the object that owns them and are passed along: the
 * get-ready panel goes to LevelProgression before the HUD takes it in. The small Hud record
 * carries the score popup area and the two menu pages on to Menus and the pools.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The "Gameplay" scene: the stage's managers (waves, spawner, pools, score, pause, game over,
    /// powerups, shared effects), the robot with all its parts, and the HUD canvas with the wave
    /// UI, the game-over screen and the pause and game-over menu pages. The camera, its sound
    /// players and the menu sounds live across scenes (Persistent).
    /// Objects are made in the order their Awake and Start need each other: the managers, the
    /// player (Player.Start sets the configs that the HUD's Start reads), the HUD, the menus, and
    /// last the pools (their enemies look up the player as they are made).
    /// </summary>
    public static class GameplayScene
    {
        /// <summary>
        /// Half-extents of the playing area in world units: the camera's view (orthographic size
        /// 5.4 at 16:9).
        /// </summary>
        private static readonly Vector2 levelSize = new Vector2(9.6f, 5.4f);

        /// <summary>
        /// Creates every stage object in one pass. Later steps take objects made by earlier ones:
        /// the panel made here, the Hud record returned by HudObjects, and the assets used by every
        /// step.
        /// </summary>
        public static void Build()
        {
            // Every later step draws its prefabs, configs and pool definitions from this one
            // assets object, so it must exist before anything else is made.
            GameplayAssets assets = GameplayAssets.Create();

            // The canvas comes first so the get-ready panel can be made under it now.
            // LevelProgression gets the panel in Managers, before HudObjects moves it into the
            // gameplay group and fills it.
            GameObject hudCanvas = Ui.Canvas("HUDCanvas");
            // The false argument makes the panel hidden at the start, as with the tutorial hints,
            // until LevelProgression shows it.
            GameObject getReadyPanel = Ui.Group("GetReadyPanel", hudCanvas, false);
            Managers(assets, getReadyPanel);
            PlayerObject(assets);
            Hud hud = HudObjects(assets, hudCanvas, getReadyPanel);
            Menus(hud);

            GameObject pools = Kit.Object("PoolManager");
            // The pools are given the HUD's score popup area, which only exists once HudObjects
            // has run. Enemy0_SmallGhost is passed as halloweenSpecialOriginal and Enemy0_Pumpkin
            // as halloweenSpecialOverride.
            Kit.Add<PoolManager>(pools, "pools", assets.Pools(hud.scorePopupRect),
                "halloweenSpecialOriginal", Poolable.ObjectType.Enemy0_SmallGhost, "halloweenSpecialOverride", Poolable.ObjectType.Enemy0_Pumpkin);
        }

        // ---- Managers ----

        private static void Managers(GameplayAssets assets, GameObject getReadyPanel)
        {
            // The Level object holds the boundaries, score, wave progression, spawners and the
            // remaining-enemy helper together, so they share one GameObject.
            GameObject level = Kit.Object("Level");
            // The boundaries take the same half-extents that the HUD fade areas are measured from,
            // so the HUD layout follows the playing area.
            Kit.Add<LevelBoundaries>(level, "levelDimensions", levelSize);
            // Each fully cleared wave is worth a bonus of 100 points. HudObjects makes the
            // FullWaveBonus popup text that shows it.
            Kit.Add<ScoreManager>(level, "fullWaveBonus", 100);
            Kit.Add<LevelProgression>(level, "getReadyPanel", getReadyPanel);
            Kit.Add<EnemySpawner>(level);
            Kit.Add<RemainingEnemyHelper>(level);
            // With no other list given, the spawner chooses from the speed, shield and beam boosts
            // only. The heart and nuke piece pickups are listed in CommonPrefabs but are left out
            // of this default list.
            Kit.Add<PowerupSpawner>(level, "soundOnSpawn", Kit.Clip("Powerup_Spawn"),
                "defaultList", new System.Collections.Generic.List<Pickup.PickupType> { Pickup.PickupType.SpeedBoost, Pickup.PickupType.ShieldBoost, Pickup.PickupType.BeamBoost });

            GameObject game = Kit.Object("Game");
            Kit.Add<GamePause>(game);
            // The game-over screen waits 1.5 seconds after the game ends before it appears.
            Kit.Add<GameOver>(game, "delayBeforeGameOverScreen", 1.5f);

            GameObject fx = Kit.Object("CommonFX");
            // Both shared effects are FlatFX components on new children of CommonFX. They are made
            // inline, so the references passed in are the new components.
            Kit.Add<CommonFX>(fx, "powerupSpawn", Kit.Add<FlatFX>(Kit.Object("FX_PowerupSpawn", fx)), "knockbackImpact", Kit.Add<FlatFX>(Kit.Object("FX_KnockbackImpact", fx)));
            // This reaches into the powerup spawn effect just created and shortens its second
            // settings entry to 0.6 seconds. The line relies on that settings list having at least
            // two entries once the component is added.
            fx.GetComponent<CommonFX>().powerupSpawn.settings[1].lifetime = 0.6f;
            Kit.Add<CommonPrefabs>(Kit.Object("CommonPrefabs"),
                "pickupHealthHeart", assets.pickupHealthHeart, "pickupSpeedBoost", assets.pickupSpeedBoost, "pickupShieldBoost", assets.pickupShieldBoost,
                "pickupBeamBoost", assets.pickupBeamBoost, "pickupNukePiece", assets.pickupNukePiece);

            GameObject cloud = Kit.Object("MushroomCloud");
            // The cloud sprite starts hidden. Its legacy animation and its PopupClip both run for
            // 2 seconds, so the clip ends when the explosion animation ends.
            GameObject cloudSprite = Kit.Object("Cloud", cloud, false);
            Kit.Add<SpriteRenderer>(cloudSprite).sprite = Kit.Sprite("MushroomCloud");
            Kit.Add<MushroomCloud>(cloud, "cAnimation", Animations(cloudSprite, "MushroomCloud_Explode", 2f));
            Kit.Add<PopupClip>(cloudSprite, "length", 2f);

            // The nuke's flash is an overlay over the sky, clear until it flashes.
            GameObject skyFlash = Kit.Object("SkyFlash");
            SpriteRenderer skyFlashSprite = Kit.Add<SpriteRenderer>(skyFlash);
            skyFlashSprite.sprite = Kit.Sprite("SkyFlash");
            // Alpha is 0, so the overlay is invisible while the game runs normally.
            skyFlashSprite.color = new Color(1f, 1f, 1f, 0f);
            // On a flash the overlay shows white and fades back over 1 second.
            Kit.Add<FlashSkyColour>(skyFlash, "sky", skyFlashSprite, "flashColour", Color.white, "fadeDuration", 1f);
        }

        // ---- Player ----

        private static void PlayerObject(GameplayAssets assets)
        {
            GameObject root = Kit.Object("Player");
            // The root goes on the player layer so that physics can tell the robot apart from
            // other objects.
            root.layer = GameplayAssets.Layer(GameplayAssets.layerPlayer);
            // The robot's body collider is a solid circle of radius 0.5. The shield zone below
            // uses a trigger circle of radius 5 instead.
            GameplayAssets.Circle(root, 0.5f, false);
            Kit.Add<Rigidbody2D>(root);
            Kit.Add<Animator>(root);

            GameObject body = Kit.Object("Sprite", root);
            SpriteRenderer bodySprite = Kit.Add<SpriteRenderer>(body);
            bodySprite.sprite = Kit.Sprite("Robot");
            Shimmer shimmer = GameplayAssets.ShimmerObject(root, "Robot_Shimmer");

            GameObject pivot = Kit.Object("GrabberPivot", root);
            GameObject grabber = Kit.Object("Grabber", pivot);
            SpriteRenderer grabberSprite = Kit.Add<SpriteRenderer>(grabber);
            FlashComponent grabberFlash = Kit.Add<FlashComponent>(grabber, "flashInterval", 0.05f);
            // Made disabled. PlayerGrapple gets it in its dashFlashing list and turns it on when
            // needed.
            grabberFlash.enabled = false;
            // The invincibility flash blinks the body and the grabber together every 0.05 seconds.
            // It stays off until Player enables it.
            FlashSpriteRenderer invincibleFlash = Kit.Add<FlashSpriteRenderer>(body, "spriteRenderers", new[] { bodySprite, grabberSprite }, "flashInterval", 0.05f);
            invincibleFlash.enabled = false;

            GameObject fxParent = Kit.Object("FX", root);
            FlatFX fxDamage = Kit.Add<FlatFX>(Kit.Object("FX_Damage", fxParent));
            FlatFX fxDeath = Kit.Add<FlatFX>(Kit.Object("FX_Death", fxParent));
            GameObject powerupFx = Kit.Object("FX_AcquirePowerup", root);
            FlatFX fxAcquirePowerup = Kit.Add<FlatFX>(powerupFx);
            // This one name and length pair makes a single 0.5 second clip, which also becomes the
            // default clip.
            Animations(powerupFx, "FX_AcquirePowerup", 0.5f);

            // The player's main sound player is shared by Player, PlayerEnergy and PlayerGrapple.
            // The dash gets a second player of its own so its looping clip can run alongside those
            // one-shot sounds.
            EggSoundPlayer sound = Ui.SoundPlayer(Kit.Object("SoundPlayer", root));
            AudioSource dashSound = Ui.SoundPlayer(Kit.Object("DashSound", root)).audioSource;
            dashSound.clip = Kit.Clip("Robot_Dash");
            // The dash sound loops, so it keeps playing until PlayerMove stops it.
            dashSound.loop = true;

            ParticleSystem dashDust = Kit.Add<ParticleSystem>(Kit.Object("DashDust", root));
            GameObject dashShimmer = Kit.Object("DashShimmer", root);
            Kit.Add<SpriteRenderer>(dashShimmer).sprite = Kit.Sprite("Robot_DashShimmer");
            TrailRenderer trail = Kit.Add<TrailRenderer>(Kit.Object("Trail", root));

            LineRenderer line1 = Line(root, "Line1");
            // The rainbow effect is put on the first grapple line only, and it starts disabled.
            RainbowLine line1Rainbow = Kit.Add<RainbowLine>(line1.gameObject);
            line1Rainbow.enabled = false;
            LineRenderer line2 = Line(root, "Line2");
            ParticleSystem grappleDust = Kit.Add<ParticleSystem>(Kit.Object("GrappleDust", root));

            // The EMP: the zone moves itself out from under the player in its Awake, before
            // PlayerShield's Awake switches it off.
            GameObject zone = Kit.Object("Shield", root);
            // The trigger radius of 5 matches the initialRadius passed to the KnockbackZone below.
            CircleCollider2D zoneTrigger = GameplayAssets.Circle(zone, 5f, true);
            Kit.Add<SpriteRenderer>(zone).sprite = Kit.Sprite("Shield");
            KnockbackZone knockbackZone = Kit.Add<KnockbackZone>(zone, "triggerCollider", zoneTrigger, "initialRadius", 5f,
                "flatFX", Kit.Add<FlatFX>(Kit.Object("FX_Shield", zone)),
                "soundPlayerMain", Ui.SoundPlayer(Kit.Object("ShieldSound", zone)), "soundOnStart", Kit.Clip("Shield_Start"), "duration", 1f);
            GameObject shieldIcon = Kit.Object("ShieldIcon", root);
            Kit.Add<SpriteRenderer>(shieldIcon).sprite = Kit.Sprite("Shield_Icon");

            // The root holds all the player components. Player gets the hurt clips, the death
            // effect and both FX holders. despawnBehaviour is given as the string "Deactivate".
            Kit.Add<Player>(root, "config", assets.playerConfig, "flashSprite", invincibleFlash, "fxParent", fxParent.transform,
                "fxDamage", fxDamage, "fxDeath", fxDeath, "playerSoundsOnDamage", new[] { Kit.Clip("Robot_Hurt1"), Kit.Clip("Robot_Hurt2") },
                "actorType", Actor.ActorType.Player, "spriteRenderer", bodySprite, "soundPlayer", sound, "despawnBehaviour", "Deactivate",
                "deathEffect", assets.playerDeathEffect, "soundOnDeath", Kit.Clip("Robot_Death"),
                "shimmers", new[] { shimmer }, "soundOnDamage", Kit.Clip("Robot_Damage"));
            // Two trail gradients are given: a white fade by default and a pink fade while
            // dashing. Both fade to transparent along the trail.
            Kit.Add<PlayerMove>(root, "dashDust", dashDust, "dashShimmer", dashShimmer, "trailGradientDefault", Fade(Color.white),
                "trailGradientDashing", Fade(new Color(1f, 0.4f, 0.8f)), "cTrail", trail, "dashSoundSource", dashSound);
            Kit.Add<PlayerEnergy>(root, "soundPlayer", sound, "soundOnReplenish", Kit.Clip("Energy_Replenish"), "soundOnError", Kit.Clip("Energy_Error"));
            // The grapple lines fade from white or from black. The grabber flash goes in as the
            // only entry of dashFlashing.
            Kit.Add<PlayerGrapple>(root, "lineGradientWhite", Fade(Color.white), "lineGradientBlack", Fade(Color.black),
                "line1", line1, "line2", line2, "line1Rainbow", line1Rainbow, "grappleDust", grappleDust, "dashFlashing", new[] { grabberFlash },
                "soundPlayer", sound, "soundOnTag", Kit.Clip("Grapple_Tag"), "soundOnChainReady", Kit.Clip("Grapple_ChainReady"),
                "soundOnAttack", Kit.Clip("Grapple_Attack"), "soundOnBreak", Kit.Clip("Grapple_Break"));
            Kit.Add<PlayerGrappleSprite>(root, "grabberSprite", grabberSprite, "grabberSpritePivot", pivot.transform,
                "grabberSpriteOpen", Kit.Sprite("Grabber_Open"), "grabberSpriteClosed", Kit.Sprite("Grabber_Closed"));
            // The shield uses the stock system and starts with 3 charges. The HUD's ShieldStock
            // counter displays this stock.
            Kit.Add<PlayerShield>(root, "shield", knockbackZone, "icon", shieldIcon.transform, "useNewStockSystem", true, "startShields", 3,
                "soundOnReplenish", Kit.Clip("Shield_Replenish"), "soundOnError", Kit.Clip("Shield_Error"));
            Kit.Add<PlayerNuke>(root, "sound1", Kit.Clip("Nuke_Launch"), "sound2", Kit.Clip("Nuke_Explode"));
            Kit.Add<PlayerPowerups>(root, "soundOnPickup", Kit.Clip("Powerup_Pickup"), "fxAcquirePowerup", fxAcquirePowerup);
            Kit.Add<PlayerSprite>(root);
            Kit.Add<ClampPlayerToLevelBoundaries>(root);
        }

        private static LineRenderer Line(GameObject parent, string name)
        {
            // The line starts hidden and has two points, a start and an end, which PlayerGrapple
            // sets.
            LineRenderer line = Kit.Add<LineRenderer>(Kit.Object(name, parent, false));
            line.positionCount = 2;
            return line;
        }

        /// <summary>
        /// A colour fading out along a trail or beam.
        /// </summary>
        private static Gradient Fade(Color colour)
        {
            Gradient gradient = new Gradient();
            // The colour is the same at both ends while alpha goes from 1 at the start to 0 at the
            // end. For example, Fade(Color.white) is opaque white at the robot end and fully
            // transparent at the tail.
            gradient.SetKeys(new[] { new GradientColorKey(colour, 0f), new GradientColorKey(colour, 1f) },
                new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(0f, 1f) });
            return gradient;
        }

        /// <summary>
        /// A legacy Animation with its clips (name, length pairs); the first is the default clip.
        /// </summary>
        private static Animation Animations(GameObject go, params object[] clips)
        {
            Animation animation = Kit.Add<Animation>(go);
            // The arguments are read in pairs. Four arguments make two clips (i = 0, then 2), and
            // a fifth unpaired one would be ignored by the i + 1 guard. Each length must be passed
            // as a float such as 2f, because the unboxing cast does not accept an int.
            for (int i = 0; i + 1 < clips.Length; i += 2)
            {
                AnimationClip clip = new AnimationClip();
                clip.length = (float)clips[i + 1];
                animation.AddClip(clip, (string)clips[i]);
                if (i == 0)
                {
                    // Only the first pair becomes the default clip. The gauge's EnergyGauge_Replen
                    // clip is one example.
                    animation.clip = clip;
                }
            }
            return animation;
        }

        // ---- HUD ----

        /// <summary>
        /// What the menus need from the HUD.
        /// </summary>
        private class Hud
        {
            /// <summary>
            /// The score popup area is handed both to the HUD and, later in Build, to the pool
            /// definitions.
            /// </summary>
            public RectTransform scorePopupRect;
            /// <summary>
            /// The pages are returned empty. Menus fills them with buttons after the HUD exists.
            /// </summary>
            public MenuPage pausePage, gameOverPage;
        }

        private static Hud HudObjects(GameplayAssets assets, GameObject canvas, GameObject getReadyPanel)
        {
            Hud result = new Hud();
            // Everything shown during play goes under this group. The pause overlay, new stage
            // popup, game-over screen and menu pages sit directly on the canvas instead, outside
            // it.
            GameObject gameplayGroup = Ui.Group("GameplayGroup", canvas);

            // Top left, faded while the robot is under it: hearts, shield and nuke stock, energy.
            GameObject topLeft = Ui.Group("TopLeft", gameplayGroup);
            // This area is centred at (-9.6 + 2.5, 5.4 - 1) = (-7.1, 4.4) and measures 6 by 2.4,
            // which covers the top-left corner of the playing area.
            Kit.Add<FadeHUDGroup>(topLeft, "areaCenter", new Vector2(-levelSize.x + 2.5f, levelSize.y - 1f), "areaSize", new Vector2(6f, 2.4f));
            GameObject hearts = Ui.Group("Health", topLeft);
            Kit.Add<HealthDisplay>(hearts, "healthHeartPrefab", assets.healthHeart, "healthSpriteEmpty", Kit.Sprite("Heart_Empty"), "healthSpriteFull", Kit.Sprite("Heart_Full"));
            // Each counter gets its own main colour: blue for shields and orange for nukes.
            ItemCounterDisplay shieldStock = Counter("ShieldStock", topLeft, new Color(0.3f, 0.6f, 1f));
            ItemCounterDisplay nukeStock = Counter("NukeStock", topLeft, new Color(1f, 0.5f, 0.1f));
            EnergyGaugeObject(topLeft);

            // Top right, faded the same way: score, points from the last chain, the multiplier.
            GameObject topRight = Ui.Group("TopRight", gameplayGroup);
            // This is the mirror of the top-left area, centred at (7.1, 4.4) with the same size.
            Kit.Add<FadeHUDGroup>(topRight, "areaCenter", new Vector2(levelSize.x - 2.5f, levelSize.y - 1f), "areaSize", new Vector2(6f, 2.4f));
            // Only the score text fades with the group. The chain texts and the multiplier have no
            // fadeable component.
            Text score = Fadeable(Ui.Text("Score", topRight, "0"));
            Text chainPoints = Ui.Text("ChainPoints", topRight);
            Text chainLength = Ui.Text("ChainLength", topRight);
            // ScoreDisplay sits on the group rather than on a text. The score pops over 0.2
            // seconds and the chain points show for 1 second.
            Kit.Add<ScoreDisplay>(topRight, "score", score, "scoreAnim", Animations(score.gameObject, "Score_Pop", 0.2f),
                "pointsFromChain", chainPoints, "chainLength", chainLength, "pointsFromChainAnim", Animations(chainPoints.gameObject, "ChainPoints_Show", 1f));
            GameObject multiplierGroup = Ui.Group("Multiplier", topRight);
            Text multiplier = Ui.Text("MultiplierValue", multiplierGroup, "x1");
            RainbowText multiplierRainbow = Kit.Add<RainbowText>(multiplier.gameObject);
            // The multiplier rainbow starts off. The HUD gets it in multiplierRainbows and turns
            // it on when needed.
            multiplierRainbow.enabled = false;
            GameObject multiplierCap = Ui.Group("MultiplierCap", multiplierGroup);
            Ui.Image("CapIcon", multiplierCap);

            // The wave: title, kills left, progress bars, cleared tick.
            LevelUIObject(gameplayGroup);

            // Get ready (shown by LevelProgression at the start).
            getReadyPanel.transform.SetParent(gameplayGroup.transform, false);
            // The heading starts with empty text and gets its wording from the localisation key,
            // as do the other keyed texts in this file.
            Ui.Text("Heading", getReadyPanel, "", "GAME_UI_GetReady");
            // The stage name and the three mod texts are created inline under the panel and passed
            // straight to GetReadyPanel.
            Kit.Add<GetReadyPanel>(getReadyPanel, "stageName", Ui.Text("StageName", getReadyPanel),
                "coreMod", Ui.Text("CoreMod", getReadyPanel), "batteryMod", Ui.Text("BatteryMod", getReadyPanel), "auxMod", Ui.Text("AuxMod", getReadyPanel));

            // Tutorial hints: a control icon each, hidden until shown.
            GameObject hints = Ui.Group("ControlHints", gameplayGroup);
            Kit.Add<ControlHintManager>(hints,
                "movement", Hint("Hint_Movement", hints, ControllerIcons.ControlFunction.Move),
                "grab", Hint("Hint_Grab", hints, ControllerIcons.ControlFunction.Grab),
                "chain", Hint("Hint_Chain", hints, ControllerIcons.ControlFunction.Grab),
                "destroy", Hint("Hint_Destroy", hints, ControllerIcons.ControlFunction.Grab));

            // The powerup name and the bonus are popups whose clip hides them again.
            Text powerupText = Ui.Text("PowerupText", gameplayGroup);
            // The powerup text's popup lasts 2 seconds and the bonus text's lasts 2.5 seconds.
            Kit.Add<PopupClip>(powerupText.gameObject, "length", 2f);
            Text bonusText = Ui.Text("FullWaveBonus", gameplayGroup);
            Kit.Add<PopupClip>(bonusText.gameObject, "length", 2.5f);
            GameObject popups = Ui.Group("ScorePopups", gameplayGroup);
            // The area's RectTransform is kept in the result so Build can pass it on to the pools.
            result.scorePopupRect = popups.GetComponent<RectTransform>();

            GameObject pauseOverlay = Ui.Group("PauseOverlay", canvas);
            // The overlay dims the screen with black at 50% opacity.
            Ui.Image("Dim", pauseOverlay).color = new Color(0f, 0f, 0f, 0.5f);
            Ui.Text("Paused", pauseOverlay, "", "GAME_UI_Paused");
            Text pauseHeader = Ui.Text("StageName", pauseOverlay);
            GameObject newStagePopup = Ui.Group("NewStageUnlocked", canvas);
            Ui.Image("Icon", newStagePopup);

            // The game-over screen is made before the two pages, so the pages come later among the
            // canvas's children and draw over it.
            GameOverUI gameOverUI = GameOverObject(canvas);
            result.pausePage = Ui.Page("PauseMenu", canvas);
            result.gameOverPage = Ui.Page("GameOverMenu", canvas);
            // The page is only set here because GameOverObject runs before the page exists.
            Kit.Set(gameOverUI, "menuPage", result.gameOverPage);

            // The HUD component sits on the canvas itself and takes the pieces made above. Several
            // of them, such as the stock counters and the pause page, are not reachable any other
            // way.
            Kit.Add<HUD>(canvas, "gameplayGroup", gameplayGroup, "fullWaveBonusPopupText", bonusText,
                "shieldStockDisplay", shieldStock, "nukeStockDisplay", nukeStock, "powerupText", powerupText,
                "multiplierGroup", multiplierGroup, "multiplierCapGroup", multiplierCap, "multiplier", multiplier,
                "multiplierAnimation", Animations(multiplierGroup, "Multiplier_Bump", 0.2f), "multiplierRainbows", new RainbowBase[] { multiplierRainbow },
                "pauseOverlay", pauseOverlay, "pauseMenuPage", result.pausePage, "pauseHeader", pauseHeader,
                "newStageUnlockedPopup", newStagePopup, "scorePopupRect", result.scorePopupRect, "scorePopupPrefab", assets.scorePopup);
            return result;
        }

        /// <summary>
        /// Fades with its FadeHUDGroup; a dynamic colour is re-read at each fade (the stock
        /// counters recolour themselves).
        /// </summary>
        private static Text Fadeable(Text text, bool dynamicColour = false)
        {
            // Pass true only for texts whose colour changes at run time, so the fade reads the
            // current colour.
            Kit.Add<FadeableHUD_Text>(text.gameObject, "dynamicColour", dynamicColour);
            return text;
        }

        private static Image Fadeable(Image image, bool dynamicColour = false)
        {
            Kit.Add<FadeableHUD_Image>(image.gameObject, "dynamicColour", dynamicColour);
            return image;
        }

        /// <summary>
        /// A stock counter: number and icon, with its Animator (Idle/Invalid/Acquire/Using).
        /// </summary>
        private static ItemCounterDisplay Counter(string name, GameObject parent, Color colour)
        {
            GameObject go = Ui.Group(name, parent);
            // Both the count and the icon are made with dynamicColour set to true, because the
            // counter changes their colour itself.
            return Kit.Add<ItemCounterDisplay>(go, "counter", Fadeable(Ui.Text("Count", go, "0"), true), "icon", Fadeable(Ui.Image("Icon", go), true),
                "cAnimator", Kit.Add<Animator>(go), "mainColour", colour, "rt", go.GetComponent<RectTransform>());
        }

        /// <summary>
        /// The energy gauge: border, the main bar and the trailing loss and gain bars (each a
        /// filled mask over its bar), the low-energy warning, and its Animation.
        /// </summary>
        private static void EnergyGaugeObject(GameObject parent)
        {
            GameObject gauge = Ui.Group("EnergyGauge", parent);
            RectTransform gaugeRect = gauge.GetComponent<RectTransform>();
            // The gauge is a tall, narrow 12 by 100 box.
            gaugeRect.sizeDelta = new Vector2(12f, 100f);
            Image border = Fadeable(Ui.Image("Border", gauge));
            // The masks are made in this order: loss bar, gain bar, main bar. Later siblings draw
            // on top in uGUI, so the main bar covers the change bars and only their trailing parts
            // show.
            Image negativeMask = FilledMask("NegativeChangeMask", gauge, out Image negativeBar);
            Image positiveMask = FilledMask("PositiveChangeMask", gauge, out Image positiveBar);
            Image barMask = FilledMask("BarMask", gauge, out Image bar);
            Image warning = Ui.Image("NotEnoughEnergy", gauge);
            // The warning flashes every 0.1 seconds for 1 second and then deactivates itself.
            FlashComponent warningFlash = Kit.Add<FlashComponent>(warning.gameObject, "flashInterval", 0.1f, "duration", 1f, "deactivateWhenDone", true);
            Kit.Add<EnergyGauge>(gauge, "gaugeBorder", border, "barMasked", bar, "barMask", barMask,
                "negativeChangeBarMasked", negativeBar, "negativeChangeBarMask", negativeMask,
                "positiveChangeBarMasked", positiveBar, "positiveChangeBarMask", positiveMask,
                "notEnoughEnergyWarning", warningFlash, "fillTextureNormal", Kit.Sprite("EnergyFill_Normal"), "fillTextureLow", Kit.Sprite("EnergyFill_Low"),
                "cAnimation", Animations(gauge, "EnergyGauge_Replen", 0.3f, "EnergyGauge_Error", 0.3f), "gaugeRect", gaugeRect);
        }

        private static Image FilledMask(string name, GameObject parent, out Image bar)
        {
            Image mask = Ui.Image(name, parent);
            // The mask is a filled image, starting full at an amount of 1. The gauge can then show
            // part of a bar by lowering its fill amount.
            mask.type = Image.Type.Filled;
            mask.fillAmount = 1f;
            bar = Ui.Image("Bar", mask.gameObject);
            return mask;
        }

        private static void LevelUIObject(GameObject parent)
        {
            GameObject wave = Ui.Group("Wave", parent);
            GameObject titleParent = Ui.Group("LevelTitle", wave);
            Text title = Ui.Text("Title", titleParent);
            Text currentLevel = Ui.Text("CurrentWave", wave);
            Text nextLevel = Ui.Text("KillsToNextWave", wave);
            GameObject tick = Ui.Group("WaveCompleteTick", wave);
            Ui.Image("Tick", tick);
            // The killed and grappled bars each come with an icon, passed to LevelUI for its
            // progress display.
            Image killed = ProgressBar("ProgressKilled", wave);
            Image grappled = ProgressBar("ProgressGrappled", wave);
            RectTransform killedIcon = Ui.Image("ProgressIconKilled", wave).rectTransform;
            RectTransform grappledIcon = Ui.Image("ProgressIconGrappled", wave).rectTransform;
            // LevelUI gets the jingle for grappling enough and a duration of 2 seconds.
            Kit.Add<LevelUI>(wave, "levelTitleText", title, "levelTitleParent", titleParent, "grappledEnoughJingle", Kit.Clip("Jingle_GrappledEnough"),
                "currentLevel", currentLevel, "nextLevel", nextLevel, "waveCompleteTick", tick,
                "progressBarKilled", killed, "progressBarGrappled", grappled, "progressIconKilled", killedIcon, "progressIconGrappled", grappledIcon,
                "duration", 2f);
        }

        private static Image ProgressBar(string name, GameObject parent)
        {
            Image bar = Ui.Image(name, parent);
            // An anchorMax x of 0 pins the bar's right anchor to the parent's left edge.
            bar.rectTransform.anchorMax = new Vector2(0f, 1f);
            // Each progress bar gets a rainbow effect, which starts disabled.
            Kit.Add<RainbowImage>(bar.gameObject).enabled = false;
            return bar;
        }

        private static GameObject Hint(string name, GameObject parent, ControllerIcons.ControlFunction function)
        {
            // The hint is made hidden. Its control icon shows the button for the given function,
            // so the grab, chain and destroy hints all show the Grab control.
            GameObject hint = Ui.Group(name, parent, false);
            Ui.ControlIcon("Icon", hint, function);
            return hint;
        }

        /// <summary>
        /// The game-over screen, active at the start (its Awake registers it; HUD's Start hides it):
        /// the top strip with the counted-up final score, the wave reached, the record icon and the
        /// personal best; the leaderboard; the coins; and the skip.
        /// </summary>
        private static GameOverUI GameOverObject(GameObject canvas)
        {
            GameObject root = Ui.Group("GameOver", canvas);
            GameObject strip = Ui.Group("TopStrip", root);
            // The strip's Animator is handed to GameOverUI as topStrip.
            Animator stripAnimator = Kit.Add<Animator>(strip);
            Ui.Text("Heading", strip, "", "GAME_UI_GameOver");
            Image scoreBackground = Ui.Image("ScoreBackground", strip);
            Text finalScore = Ui.Text("FinalScore", strip, "0");
            // The count sound sits on an inactive child of the score text and loops while the
            // score counts up.
            GameObject countSound = Kit.Object("CountSound", finalScore.gameObject, false);
            EggSoundPlayer countSoundPlayer = Ui.SoundPlayer(countSound);
            countSoundPlayer.audioSource.clip = Kit.Clip("GameOver_Count");
            countSoundPlayer.audioSource.loop = true;
            Kit.Add<CountTextUpToValue>(finalScore.gameObject, "cText", finalScore, "soundPlayer", countSoundPlayer);
            // The flash and the rainbow on the final score both start disabled.
            Kit.Add<FlashComponent>(finalScore.gameObject, "flashInterval", 0.1f, "duration", 1f).enabled = false;
            Kit.Add<RainbowText>(finalScore.gameObject).enabled = false;
            Text finalLevel = Ui.Text("FinalWave", strip);
            GameObject newHighScore = Ui.Group("NewHighScore", strip);
            Ui.Text("Label", newHighScore, "", "GAME_UI_NewHighScore");
            GameObject personalBest = Ui.Group("PersonalBest", strip);
            Ui.Text("Label", personalBest, "", "STAGE_INFO_BestScore");
            Text best = Ui.Text("BestScore", personalBest);
            // This text shows the stored BestScore value.
            Kit.Add<HighScoreText>(best.gameObject, "scoreToShow", "BestScore", "cText", best);

            GameObject leaderboardGroup = Ui.Group("LeaderboardGroup", root);
            // The leaderboard is placed in its own group, and GameOverUI gets both the group and
            // the leaderboard.
            GameObject leaderboard = Ui.Leaderboard("Leaderboard", leaderboardGroup);

            GameObject money = Ui.Group("Money", root);
            Kit.Add<Animator>(money);
            Image moneyBackground = Ui.Image("Background", money);
            // The coin text starts at 0. MoneyDisplay gets the text and the background image.
            MoneyDisplay moneyDisplay = Kit.Add<MoneyDisplay>(money, "cText", Ui.Text("Coins", money, "0"), "background", moneyBackground);

            SkipDelays skip = Kit.Add<SkipDelays>(root);
            // Skipping stays off until it is enabled.
            skip.enabled = false;
            GameOverUI gameOverUI = Kit.Add<GameOverUI>(root, "moneyDisplay", moneyDisplay, "personalHighScore", personalBest, "newHighScoreIcon", newHighScore,
                "skipDelays", skip, "jingleOnNewHighScore", Kit.Clip("Jingle_NewHighScore"), "leaderboardGroup", leaderboardGroup,
                "finalScoreText", finalScore, "finalLevelText", finalLevel, "scoreBackground", scoreBackground, "leaderboard", leaderboard, "topStrip", stripAnimator);
            ((UnityEngine.Events.UnityEvent)Kit.Get(skip, "onSkip")).AddListener(gameOverUI.SkipAll);
            return gameOverUI;
        }

        // ---- Menus ----

        /// <summary>
        /// The menu system for the pause and game-over pages: EventSystem, UIInputManager and
        /// MenuPageManager (no initial page: the stage starts with no menu).
        /// </summary>
        private static void Menus(Hud hud)
        {
            // The menu system is created before any buttons are added to the pages.
            Ui.MenuSystem();

            GameObject pauseItems = Ui.Group("Items", hud.pausePage);
            ButtonOutputUnpause resume = Ui.LocalisedButton<ButtonOutputUnpause>("Resume", pauseItems, "BUTTON_LABEL_Resume");
            // Resume does not switch input back on by itself after it is pressed.
            resume.automaticallyEnableInputAfterPress = false;
            // Quitting loads the title scene with a fade to black.
            Ui.LocalisedButton<ButtonOutputLoadScene>("QuitToTitle", pauseItems, "BUTTON_LABEL_Title", "scene", ButtonOutputLoadScene.SceneID.Title, "fadeToBlack", true);
            Ui.Fill(hud.pausePage, resume, resume);

            GameObject items = Ui.Group("Items", hud.gameOverPage);
            ButtonOutputLoadScene retry = Ui.LocalisedButton<ButtonOutputLoadScene>("Retry", items, "BUTTON_LABEL_Retry",
                "scene", ButtonOutputLoadScene.SceneID.Gameplay, "fadeToBlack", true);
            Ui.LocalisedButton<ButtonOutputLoadScene>("Title", items, "BUTTON_LABEL_Title",
                "scene", ButtonOutputLoadScene.SceneID.Title, "fadeToBlack", true);
            // This button loads the title scene too, but with frontEndMenuOverride set to
            // RobotShop, unlike the plain Title button.
            Ui.LocalisedButton<ButtonOutputLoadScene>("RobotShop", items, "BUTTON_LABEL_RobotShop",
                "scene", ButtonOutputLoadScene.SceneID.Title, "fadeToBlack", true, "frontEndMenuOverride", TitleScreen.FrontEndPages.RobotShop);
            // Retry reloads this Gameplay scene. The pause page passes its Resume button in both
            // slots, while this page passes Retry and null.
            Ui.Fill(hud.gameOverPage, retry, null);
        }
    }
}
