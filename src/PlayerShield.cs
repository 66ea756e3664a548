/*
 * Lets the player trigger a shield with the EMP button. It is paid for with energy, or, when
 * useNewStockSystem is set, from a capped stock of shield charges shown on the HUD. While the
 * shield is active, Update ignores input and the player stays invincible until other code calls
 * ShieldExpired, which ends the invincibility request started here. AddShield refills the stock
 * from pickups.
 */
using UnityEngine;

public class PlayerShield : MonoBehaviour {

   [SerializeField] private KnockbackZone shield;
   private bool shieldActive;

   [HideInInspector]
   public float shieldRadiusBoostGain = 1f;
   [HideInInspector]
   public float shieldRadiusBoost;

   [SerializeField] private Transform icon;
   private Player player;

   [Header("New Stock System")]
   [SerializeField] private bool useNewStockSystem = false;
   [SerializeField] private int startShields = 3;
   [SerializeField] private int shieldsAcquiredFromPickup = 1;
   /// <summary>
   /// Only counted down and refilled when the stock system is in use; overwritten with startShields
   /// in Awake.
   /// </summary>
   private int shields = 3;

   [Header("Audio")]
   [SerializeField] private AudioClip soundOnReplenish;
   [SerializeField] private AudioClip soundOnError;

   void Awake () {
      player = GetComponent<Player>();
      icon.gameObject.SetActive(false);
      // Detaching the icon lets it stay at the world position where the shield was triggered
      // instead of following the player.
      icon.SetParent(null, true);
      shield.gameObject.SetActive(false);
      shields = startShields;
   }

   void Start () {
      UpdateHUD();
   }

   void Update () {
      if(GamePause.IsPaused()) {
         return;
      }
      if(shieldActive) {
         // Shield renders, shoves attacking enemies away to shield edge, then expires after a given duration
         return;
      }
      if( App.reinput.GetButtonDown("EMP") ) {
         TryUseShield();
      }
   }

   void TryUseShield () {
      if(!useNewStockSystem) {
         float energyCost = player.batteryConfig.energyToBreakChain;
         if(!player.cEnergy.TryToSpendEnergy(energyCost)) {
            EnergyGauge.instance.NotEnoughEnergy();
            return;
         }
      }
      else {
         if(shields < 1) {
            player.soundPlayer.PlayClipOneShot(soundOnError, 1f, 0f);
            HUD.instance.shieldStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Invalid);
            return;
         }

         shields--;
         UpdateHUD();
         HUD.instance.shieldStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Using);
      }

      shieldActive = true;
      // The radius boost from shield pickups is passed in here, so it only affects shields
      // triggered after the pickup.
      shield.Initialise(player.t.position, shieldRadiusBoost);
      icon.position = player.t.position;
      icon.gameObject.SetActive(true);
      // Each start must be matched by the InvincibleRequestEnd in ShieldExpired.
      player.InvincibleRequestStart();
   }

   public void ShieldExpired () {
      shieldActive = false;
      player.InvincibleRequestEnd();
      HUD.instance.shieldStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Idle);
   }

   public void AddShield (int count) {
      shields += shieldsAcquiredFromPickup;

      // Clamped, so a pickup at full stock leaves the count at maxShields; for example, 3 + 1 with
      // a maximum of 3 stays 3.
      if(shields > player.config.maxShields) {
         shields = player.config.maxShields;
      }

      UpdateHUD();
      HUD.instance.shieldStockDisplay.PlayAnimation(ItemCounterDisplay.DisplayAnimation.Acquire);
      player.soundPlayer.PlayClipOneShot(soundOnReplenish, 1f, 0f);
   }

   public void UpdateHUD () {
      HUD.instance.shieldStockDisplay.ShowCount(shields, PlayerHasMaxShields());
   }

   public int GetShieldCount () {
      return shields;
   }

   public bool PlayerHasMaxShields () {
      if(shields < player.config.maxShields) {
         return false;
      }
      return true;
   }
}
