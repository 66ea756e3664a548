using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rainbow on the Text of the same object.
/// </summary>
public class RainbowText : RainbowBase
{
    protected override Color colour
    {
        get { return GetComponent<Text>().color; }
        set { GetComponent<Text>().color = value; }
    }
}
