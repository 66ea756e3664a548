using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rainbow on the Image of the same object.
/// </summary>
public class RainbowImage : RainbowBase
{
    protected override Color colour
    {
        get { return GetComponent<Image>().color; }
        set { GetComponent<Image>().color = value; }
    }
}
