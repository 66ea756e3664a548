/*
 * Runs the splash intro and moves on to the first menu page, either when the intro animation
 * raises its completion event or when the skip button is pressed. The skip controller map and the
 * allowSkip flag are switched together. Finishing the intro turns both off, so the button cannot
 * trigger the transition twice. Skipping also starts the menu music, which PlayMusic leaves alone
 * if that track is already playing.
 */
using AldaTro;
using UnityEngine;

public class SplashScreen : MonoBehaviour {

   public static SplashScreen instance;

   [SerializeField] private AudioClip music;

   [SerializeField] private bool showSwitchControllerApplet = true;

   private Animator cAnimator;
   private bool allowSkip = true;

   [SerializeField] private MenuPage defaultPage; // main menu
   [SerializeField] private MenuPage gameJoltPage;
   [SerializeField] private bool skipGameJoltPromptInEditor = false;

   [SerializeField] private EggSoundPlayer soundPlayer;

   void Awake () {
      instance = this;
      cAnimator = GetComponent<Animator>();
   }

   void Start () {
      // Trailer builds set animator flags that the animator controller reads to pick its intro
      // states.
      if(App.appConfig.trailerBuild) {
         cAnimator.SetBool("isTrailerBuild", true);
         cAnimator.SetBool("isTrailerBuildWideLogoOnly", App.appConfig.trailerBuildWideLogoOnly);
      }

      SetSkipAllowed(true);
   }

   void OnEnable () {
      SetSkipAllowed(true);
   }

   void OnDisable () {
      SetSkipAllowed(false);
   }

   void Update () {
      CheckSkipButton();
   }

   void SetSkipAllowed (bool _allowed) {
      ControllerMapEnabling.SetMapEnabled_SkipDelays( _allowed );
      allowSkip = _allowed;
   }

   void CheckSkipButton () {
      if(!allowSkip) {
         return;
      }
      if(App.reinput.GetButtonDown("SkipDelays")) {
         IntroSequenceFinished();
         PlayMusic();
      }
   }

   void IntroSequenceFinished () {
      SetSkipAllowed(false);

      // Jumping straight to the Idle state ends the intro playback when it was skipped.
      cAnimator.Play("Idle");

      MenuPage menuPage = GetInitialPage();
      MenuPageManager.instance.ChangePageToPage(menuPage);
   }

   public MenuPage GetInitialPage () {
      // The sign-in page is shown only when the platform uses that service, nobody is signed in
      // and the build is not a special event build; otherwise the main menu is shown.
      if (App.PlatformUsesGameJolt() && !GameJoltScript.HasSignedInUser() && !App.appConfig.specialEventBuild) {
         return gameJoltPage;
      }
      return defaultPage;
   }

   // Indirect call animation event:

   public void IntroAnimationComplete () {
      IntroSequenceFinished();
   }

   // Animation event sound function calls:

   public void PlaySound (AudioClip clip) {
      soundPlayer.PlayClipOneShot(clip, basePitch:1f, 0f);
   }
   public void PlaySoundWithRandomisation (AudioClip clip) {
      soundPlayer.PlayClipOneShot(clip, basePitch:1f, pitchVariation:0.1f);
   }

   public void PlayMusic () {
      if( Jukebox.instance.MusicTrackIsAlreadyPlaying(music) ) {
         return; // Music track from a previous play is still playing, no need to start it again.
      }

      Jukebox.instance.PlayMusicTrack(music, 0f);
   }
}
