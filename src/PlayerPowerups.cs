/*
 * Applies the effects of collected pickups to the player. AcquirePickup is the entry point: it
 * reports powerup types to analytics, then switches on the pickup type. Energy, shield and coin
 * pickups give their resource with a pooled effect; the rest raise a stat and call AcquirePowerup
 * for the shared sound, flash effect, HUD text and animator flag. The three static level counters
 * are shared by every instance and reset whenever a PlayerPowerups awakes. Each stat increase adds
 * a boost scaled by a gain multiplier kept on the matching player component.
 */
using UnityEngine;

public class PlayerPowerups : MonoBehaviour {

   private Player p;

   [Header("Stats: Speed")]
   public float speedBoost = 1.5f;
   public float speedCap = 8f;
   public float speedBoostGainDecline = 0.5f;

   [Header("Stats: Shield")]
   public float shieldRadiusBoost = 1.5f;
   public float shieldRadiusCap = 5f;
   public float shieldRadiusBoostGainDecline = 0.5f;

   [Header("Stats: Beam")]
   public float beamBoost = 0.25f;
   public float beamCap = 1f;
   public float beamBoostGainDecline = 0.333f;

   [SerializeField] private AudioClip soundOnPickup;
   [SerializeField] private FlatFX fxAcquirePowerup;
   private Animation fxAcquirePowerupAnimation;

   /// <summary>
   /// Static, so these counts can be read without a reference to the player; here they only drive
   /// the achievement checks against powerupCap.
   /// </summary>
   public static int speedLevel;
   public static int shieldLevel;
   public static int beamLevel;
   private const int powerupCap = 5;

   void Awake () {
      p = GetComponent<Player>();
      fxAcquirePowerupAnimation = fxAcquirePowerup.GetComponent<Animation>();

      speedLevel = 0;
      shieldLevel = 0;
      beamLevel = 0;
   }

   void AcquirePowerup (Pickup pickup) {
      p.soundPlayer.PlayClipOneShot(soundOnPickup, 1f, 0f);

      p.SetFlatFXColours(fxAcquirePowerup, 1, pickup.fxColour);
      p.SetFlatFXColours(fxAcquirePowerup, 3, pickup.fxColour);
      fxAcquirePowerup.AddEffect(p.t.position, 1);
      fxAcquirePowerup.AddEffect(p.t.position, 3);
      fxAcquirePowerupAnimation.Play();

      HUD.instance.ShowPowerupText(pickup.popupTextLocKey);

      // Stopping the earlier coroutine keeps it from clearing the powerup flag partway through the
      // animation that a second pickup has just restarted.
      StopAllCoroutines();
      StartCoroutine( AcquirePowerupAnimation() );
   }

   System.Collections.IEnumerator AcquirePowerupAnimation () {
      p.cAnimator.SetBool("powerup", true);
      yield return new WaitForSeconds( fxAcquirePowerupAnimation.clip.length );
      p.cAnimator.SetBool("powerup", false);
   }

   void IncreaseSpeed () {
      speedLevel++;

      p.cMove.speedBoost += speedBoost * p.cMove.speedBoostGain;
      if(p.cMove.speedBoost >= speedCap) {
         p.cMove.speedBoostGain *= speedBoostGainDecline;
      }

      // Uses >= rather than ==, so the requirement is reported again on every pickup past the cap.
      if(speedLevel >= powerupCap) {
         AchievementManager.AchievementRequirementMet( Achievement.PowerupCap_Speed );
      }
   }

   void IncreaseEMP () {
      shieldLevel++;
      Debug.Log( "<b>Shield level:</b> " + shieldLevel );

      // With the default gain of 1 and a shieldRadiusBoost of 1.5, the radius boost goes 1.5, 3.0,
      // 4.5, 6.0; at 6.0 it is at least the cap of 5, so the gain halves to 0.5, the next pickup
      // adds 0.75, and the gain halves again.
      p.cShield.shieldRadiusBoost += shieldRadiusBoost * p.cShield.shieldRadiusBoostGain;
      if(p.cShield.shieldRadiusBoost >= shieldRadiusCap) {
         p.cShield.shieldRadiusBoostGain *= shieldRadiusBoostGainDecline;
      }

      if(shieldLevel >= powerupCap) {
         AchievementManager.AchievementRequirementMet( Achievement.PowerupCap_EMP );
      }
      Debug.Log( "SHIELD gained " + (shieldRadiusBoost * p.cShield.shieldRadiusBoostGain) + " - now " + p.cShield.shieldRadiusBoost );
   }

   void IncreaseBeam () {
      beamLevel++;

      p.cGrapple.beamBoost += beamBoost * p.cGrapple.beamBoostGain;
      if(p.cGrapple.beamBoost >= beamCap) {
         p.cGrapple.beamBoostGain *= beamBoostGainDecline;
      }

      if(beamLevel >= powerupCap) {
         AchievementManager.AchievementRequirementMet( Achievement.PowerupCap_Beam );
      }

      // The beam width is refreshed after the new boost is stored, so the change shows at once.
      p.cGrapple.UpdateBeamWidth();
   }

   public void AcquirePickup (Pickup pickup) {
      SendPickupAnalyticsEvent(pickup.pickupType);

      switch (pickup.pickupType)
      {
         // Energy pellets, shield restocks and coins spawn their own pooled effect at the pickup's
         // position instead of going through AcquirePowerup.
         case Pickup.PickupType.EnergyPellet:
            PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXEnergyGain, pickup.transform.position);
            p.cAnimator.Play("Pickup");
            p.cEnergy.Replenish(p.config.energyGainFromBatteries, false);
            break;

         case Pickup.PickupType.ShieldRestock:
            PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXShieldGain, pickup.transform.position);
            p.cAnimator.Play("Pickup");
            p.cShield.AddShield(1);
            break;

         case Pickup.PickupType.HealthHeart:
            p.ReplenishHealth(1);
            AcquirePowerup(pickup);
            break;

         case Pickup.PickupType.SpeedBoost:
            IncreaseSpeed();
            AcquirePowerup(pickup);
            break;

         case Pickup.PickupType.ShieldBoost:
            IncreaseEMP();
            AcquirePowerup(pickup);
            break;

         case Pickup.PickupType.BeamBoost:
            IncreaseBeam();
            AcquirePowerup(pickup);
            break;

         case Pickup.PickupType.NukePiece:
            p.cNuke.AddNukePiece();
            AcquirePowerup(pickup);
            break;

         case Pickup.PickupType.Coin:
            PoolManager.instance.SpawnPoolable(Poolable.ObjectType.FXCoinAcquire, pickup.transform.position);
            CoinCounter.CoinAcquired();
            Stats.coinsCollected++;
            break;

         default:
            Debug.LogError( "Pickup has no type set." );
            break;
      }
   }

   static void SendPickupAnalyticsEvent(Pickup.PickupType pickupType)
   {
      // Only the five powerup types are reported; energy pellets, shield restocks, coins and unset
      // types fall into the empty default.
      switch (pickupType)
      {
         default:
            break;

         case Pickup.PickupType.HealthHeart:
         case Pickup.PickupType.SpeedBoost:
         case Pickup.PickupType.ShieldBoost:
         case Pickup.PickupType.BeamBoost:
         case Pickup.PickupType.NukePiece:
            Analytics.AcquirePickup(App.difficultyConfig.stageFriendlyName, pickupType.ToString());
            break;
      }
   }
}
