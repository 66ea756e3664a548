using UnityEngine;

/// <summary>
/// A colour-flash variant of FlashSpriteRenderer kept on enemies; nothing drives it any more, so
/// it has no behaviour.
/// </summary>
public class FlashSpriteRendererColour : MonoBehaviour
{
}
