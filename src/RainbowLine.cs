using UnityEngine;

/// <summary>
/// Rainbow on the LineRenderer of the same object: the whole line takes one colour.
/// </summary>
public class RainbowLine : RainbowBase
{
    protected override Color colour
    {
        get { return GetComponent<LineRenderer>().startColor; }
        set
        {
            LineRenderer line = GetComponent<LineRenderer>();
            line.startColor = value;
            line.endColor = value;
        }
    }
}
