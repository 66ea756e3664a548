/*
 * Flips the player sprite to face the way it is acting: toward the grabber's aim while grappling,
 * otherwise toward horizontal movement.
 */
using UnityEngine;

public class PlayerSprite : MonoBehaviour {

   private Player player;

   void Awake () {
      player = GetComponent<Player>();
   }

   void LateUpdate () {
      if(player.cGrapple.grappleActive) {
         float angle = player.cGrappleSprite.grabberSpritePivot.rotation.eulerAngles.z;
         // Angles strictly between 90 and 270 degrees point left, so 180 flips the sprite and 45
         // does not.
         player.spriteRenderer.flipX = angle > 90f && angle < 270f;
         return;
      }
      if(player.cMove.IsMoving()) {
         float dir = player.cMove.GetMoveDirection().x;
         if(dir < 0) {
            player.spriteRenderer.flipX = true;
         }
         else if(dir > 0) {
            player.spriteRenderer.flipX = false;
         }
      }
   }
}
