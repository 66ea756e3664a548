// Stand-in for FlatFX (FlatFX package): an effects renderer; draws nothing.
using UnityEngine;

public class FlatFX : MonoBehaviour
{
    public enum SpawnMode
    {
        World
    }

    public FlatFXParticleSettings[] settings = NewSettings(8);

    public void AddEffect(Vector2 position, int effectNumber)
    {
    }

    /// <summary>
    /// Spawns the first setting's effect in the given mode.
    /// </summary>
    public void AddEffect(Vector2 position, SpawnMode mode)
    {
    }

    private static FlatFXParticleSettings[] NewSettings(int count)
    {
        FlatFXParticleSettings[] list = new FlatFXParticleSettings[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = new FlatFXParticleSettings();
        }
        return list;
    }
}
