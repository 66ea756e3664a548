/*
 * Pooled wrapper that exposes the score popup component on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(ScorePopup))]
public class PoolableScorePopup : Poolable {

   public ScorePopup scorePopup;
}
