/*
 * Tracks the player's energy within the range 0 to a maximum. The maximum is the battery's cell
 * count times energyPerCell, set on Start. Spending goes through TryToSpendEnergy, which refuses
 * when energy is too low and otherwise stamps the spend time. Regeneration waits
 * delayBeforeRecharge after that time, then adds energy each frame. Every change passes through
 * SetEnergy, which clamps the value and then updates the energy gauge and the grapple line.
 */
using UnityEngine;
using EggTools;

public class PlayerEnergy : MonoBehaviour
{
    public float energyPerCell = 20f;

    private Player player;

    private float energy;
    /// <summary>
    /// Stays 0 until Start, so any SetEnergy before then clamps energy to 0.
    /// </summary>
    private float maxEnergy;

    private float lastSpendTime;
    [SerializeField] private float delayBeforeRecharge = 1f;

    [Header("Audio")]
    [SerializeField] private EggSoundPlayer soundPlayer;
    [SerializeField] private AudioClip soundOnReplenish;
    [SerializeField] private float replenishPitchMin = 0.8f;
    [SerializeField] private float replenishPitchMax = 1.2f;
    [SerializeField] private AudioClip soundOnError;

    private void Awake()
    {
        player = GetComponent<Player>();
    }

    private void Start()
    {
        maxEnergy = CalculateMaxEnergy();
        SetEnergy(maxEnergy, false);
    }

    private void Update()
    {
        AutoRegen();
    }

    private void AutoRegen()
    {
        // Only spending stamps lastSpendTime, so replenishing does not delay regeneration.
        if (Time.time < lastSpendTime + delayBeforeRecharge)
        {
            return;
        }

        float regen;
        // Regeneration is given per second. The moving or stationary rate is scaled when nothing
        // is grappled, then by the battery, then by the frame time. For example, 10 times 2 times
        // 1.5 times 0.02s adds 0.6 in one frame.
        if (player.cMove.IsMoving())
        {
            regen = player.config.energyRegenWhenMoving;
        }
        else
        {
            regen = player.config.energyRegenWhenStationary;
        }

        if (player.cGrapple.GetChainLength() == 0)
        {
            regen *= player.config.energyRegenMultiplierWhenNothingGrappled;
        }

        regen *= player.batteryConfig.globalEnergyRegenMultiplier;
        regen *= Time.deltaTime;

        float newEnergy = energy + regen;
        SetEnergy(newEnergy, true);
    }

    private void ShowEnergy(bool autoRegen)
    {
        EnergyGauge.instance.UpdateEnergyInGauge(energy, autoRegen);
        player.cGrapple.UpdateLineEnergyState();
    }

    private void SetEnergy(float amount, bool autoRegen)
    {
        // Clamping here keeps every path within 0 to the maximum, whether it overspends, overfills
        // or regenerates.
        energy = Mathf.Clamp(amount, 0f, GetMaxEnergy());
        ShowEnergy(autoRegen);
    }

    private void Deplete(float amount)
    {
        SetEnergy(energy - amount, false);
        lastSpendTime = Time.time;
    }

    public void Replenish(float amount, bool autoRegen)
    {
        SetEnergy(energy + amount, autoRegen);
        //Boost from replenishing pellets
        EnergyGauge.instance.BoostEnergy();
        // Pitch rises with the fill level after replenishing. With a range of 0.8 to 1.2, a
        // half-full gauge plays at 1.0.
        float pitch = Mathf.Lerp(replenishPitchMin, replenishPitchMax,
                                 energy / GetMaxEnergy());
        soundPlayer.PlayClipOneShot(soundOnReplenish, pitch);
    }

    public bool TryToSpendEnergy(float amount)
    {
        // Energy is not deducted on failure. The error sound plays on the Player's sound player,
        // not on this component's.
        if (energy < amount)
        {
            player.soundPlayer.PlayClipOneShot(soundOnError);
            return false;
        }
        Deplete(amount);
        return true;
    }

    public float GetEnergy()
    {
        return energy;
    }

    public float GetMaxEnergy()
    {
        return maxEnergy;
    }

    private float CalculateMaxEnergy()
    {
        // For example, 5 cells at 20 energy each give a maximum of 100.
        return player.batteryConfig.energyCells * energyPerCell;
    }

    public float GetEnergyAsFractionOfMax()
    {
        return EggHelper.GetValueAsFractionOfMaximum(energy, maxEnergy);
    }
}
