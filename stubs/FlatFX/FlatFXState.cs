// Stand-in for FlatFXState (FlatFX package): the look of an effect at its start or end.
using System;
using UnityEngine;

[Serializable]
public class FlatFXState
{
    public Color innerColor = Color.white;
    public Color outerColor = Color.white;
    public float size = 1f;
}
