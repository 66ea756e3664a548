/*
 * Pooled floating label for points that appends "x" and the multiplier when the multiplier is
 * above 1. It records the time it appeared and its local position, and Despawn hands it back
 * through its poolable component.
 */
using EggTools;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScorePopup : MonoBehaviour
{
    public RectTransform rectTransform;

    public float displayDuration = 3f;
    public float riseSpeed = 25f;

    public float appearTime;

    [SerializeField] Text cText = null;

    [SerializeField] PoolableScorePopup poolable = null;

    public void Initialise(int score, int multiplier, Vector2 position)
    {
        if (multiplier <= 1)
        {
            cText.text = score.ToString();
        }
        else
        {
            // For example, 50 with multiplier 3 shows "50", then a grey "x", then "3".
            cText.text = score + "<color=#75715e>x</color>" + multiplier;
        }

        appearTime = Time.time;
        rectTransform.localPosition = position;
    }

    public void Despawn()
    {
        poolable.ReturnToPool();
    }
}
