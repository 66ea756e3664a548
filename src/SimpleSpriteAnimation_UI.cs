/*
 * Plays the same sprite animation on a UI Image instead of a SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleSpriteAnimation_UI : SimpleSpriteAnimation {

   [SerializeField] private Image image;

   protected override void SetFrame () {
      image.sprite = sprites[index];
   }
}
