// Stand-in for FlatFX's per-effect settings (FlatFX package): start and end looks and a lifetime in seconds.
using System;

[Serializable]
public class FlatFXParticleSettings
{
    public FlatFXState start = new FlatFXState();
    public FlatFXState end = new FlatFXState();
    public float lifetime = 1f;
}
