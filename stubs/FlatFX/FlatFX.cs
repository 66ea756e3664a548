// Stand-in for FlatFX (FlatFX package): an effects renderer; keeps the effects asked for (where, which setting, which mode), draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class FlatFX : MonoBehaviour
{
    public enum SpawnMode
    {
        World
    }

    /// <summary>
    /// One effect asked for: its position, its settings index and how it was spawned.
    /// </summary>
    public struct Effect
    {
        public Vector2 position;
        public int settingsIndex;
        public SpawnMode mode;
    }

    public FlatFXParticleSettings[] settings = NewSettings(8);

    public readonly List<Effect> effectsAdded = new List<Effect>();

    public void AddEffect(Vector2 position, int effectNumber)
    {
        effectsAdded.Add(new Effect { position = position, settingsIndex = effectNumber, mode = SpawnMode.World });
    }

    /// <summary>
    /// Spawns the first setting's effect in the given mode.
    /// </summary>
    public void AddEffect(Vector2 position, SpawnMode mode)
    {
        effectsAdded.Add(new Effect { position = position, settingsIndex = 0, mode = mode });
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
