/*
 * Plays a fixed list of sprites on a timer, advancing one frame whenever Time.time reaches the
 * stored next-frame time. Play picks the first or a random frame and restarts the timer. After the
 * last frame, ReachedEnd loops, destroys or deactivates the object, returns it to its pool, or
 * disables the component. SetFrame is virtual so subclasses can draw to a different target.
 */
using UnityEngine;

public class SimpleSpriteAnimation : MonoBehaviour {

   private enum ActionOnFinish {
      Nothing, // Do nothing. Component will be disabled and only play once on start.
      Loop, // Go back to index 0 and play from start
      DestroyObject, // Destroy gameobject (use for effects etc.)
      DeactivateObject, // Deactivate gameobject
      ReturnToPool, // Return to pool
   }

   [SerializeField] private SpriteRenderer spriteRenderer;
   [SerializeField] private float frameTime = 0.2f;
   private float nextFrameTime;
   [SerializeField] private bool playOnStart = true;
   [SerializeField] private bool playOnEnable = false;
   [SerializeField] protected Sprite[] sprites;

   protected int index;
   [SerializeField] private bool startOnRandomFrame = false;

   [SerializeField] private ActionOnFinish actionOnFinish;
   [SerializeField] private Poolable poolable;


   void Start () {
      if(playOnStart) {
         Play();
      }
   }

   void OnEnable () {
      if(playOnEnable) {
         Play();
      }
   }

   public void Play () {
      if(startOnRandomFrame) {
         // Random.Range with integers excludes the upper bound, so any index from 0 to Length - 1
         // can be chosen.
         index = Random.Range(0, sprites.Length);
      }
      else {
         index = 0;
      }

      SetFrame();
      SetNextFrameTime();
   }

   protected virtual void SetFrame () {
      if(spriteRenderer.sprite == sprites[index]) {
         return; // No change
      }
      spriteRenderer.sprite = sprites[index];
   }

   void SetNextFrameTime () {
      nextFrameTime = Time.time + frameTime;
   }

   void Update () {
      if(Time.time < nextFrameTime) {
         return;
      }

      // With frameTime 0.2 and four sprites, frames change 0.2, 0.4 and 0.6 seconds after Play,
      // and ReachedEnd runs at 0.8.
      index++;
      if(index >= sprites.Length) {
         ReachedEnd();
      }
      else {
         SetFrame();
         SetNextFrameTime();
      }
   }

   void ReachedEnd () {
      switch (actionOnFinish)
      {
         case ActionOnFinish.Loop:
            index = 0;
            SetFrame();
            SetNextFrameTime();
            break;

         case ActionOnFinish.DestroyObject:
            Destroy( gameObject );
            break;

         case ActionOnFinish.DeactivateObject:
            gameObject.SetActive(false);
            break;

         case ActionOnFinish.ReturnToPool:
            poolable.ReturnToPool();
            break;

         default:
            // Disabling stops Update, so the last frame stays shown.
            enabled = false;
            break;
      }
   }
}
