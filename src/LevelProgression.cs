using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the stage's waves. Each wave has a kill target that grows with the wave number; once a
/// chain pop (or a nuke) reaches it the wave is cleared, the remaining enemies leave, powerups are
/// offered and the next wave begins.
/// </summary>
public class LevelProgression : MonoBehaviour
{
    public static LevelProgression instance;

    /// <summary>
    /// Zero-based wave number; static so the game-over screen can still read it.
    /// </summary>
    private static int level;

    /// <summary>
    /// Waves cleared in a row without a hit. Player.Damage sets it to -1 (this wave failed); the
    /// count restarts from zero after that wave.
    /// </summary>
    public static int wavesSurvivedWithoutTakingDamage;

    [Header("Kill Targets")]
    [SerializeField] private int firstWaveKillTarget = 4;
    [SerializeField] private int killTargetIncreasePerWave = 1;
    [SerializeField] private int maxKillTarget = 20;

    [Header("Timing")]
    [SerializeField] private GameObject getReadyPanel;
    [SerializeField] private float getReadyDuration = 2f;
    [SerializeField] private float delayAfterWaveCleared = 2f;
    [SerializeField] private float delayAfterPowerupsSpawn = 3f;

    private int kills;
    private int killTarget;
    private bool waveInProgress;

    private void Awake()
    {
        instance = this;
        level = 0;
        wavesSurvivedWithoutTakingDamage = 0;
    }

    private void Start()
    {
        StartCoroutine(StartStageCoroutine());
    }

    private IEnumerator StartStageCoroutine()
    {
        getReadyPanel.SetActive(true);
        yield return new WaitForSeconds(getReadyDuration);
        getReadyPanel.SetActive(false);

        GamePause.allowPause = true;
        ControlHintManager.instance.ShowHint(ControlHintManager.ControlHint.Grab, 0f);
        StartWave();
    }

    private void StartWave()
    {
        kills = 0;
        killTarget = Mathf.Min(firstWaveKillTarget + (killTargetIncreasePerWave * level), maxKillTarget);
        waveInProgress = true;
        Stats.RecordLevelReached(GetLevelFriendly());

        LevelUI.instance.ShowLevelTitle(GetLevelFriendly());
        LevelUI.instance.ShowKillsToNextLevel();
        LevelUI.instance.ShowGrappledToNextLevel();

        EnemySpawner.instance.StartWave(level, killTarget);
    }

    public static int GetLevelFriendly()
    {
        return level + 1;
    }

    public void EnemyKilled()
    {
        kills++;
        LevelUI.instance.ShowKillsToNextLevel();
    }

    public int GetKillsTowardsTarget()
    {
        return kills;
    }

    public int GetCurrentLevelKillTarget()
    {
        return killTarget;
    }

    /// <summary>
    /// Kills plus the chain being held, e.g. 2 kills and a chain of 4 towards a target of 8 is 0.75.
    /// </summary>
    public float GetWaveGrappleProgressAsFraction()
    {
        if (killTarget <= 0) return 0f;
        float grappled = kills + Player.instance.cGrapple.GetChainLength();
        return Mathf.Clamp(grappled / killTarget, 0f, 1f);
    }

    public bool PlayerHasGrappledEnoughToCompleteLevel()
    {
        return waveInProgress && kills + Player.instance.cGrapple.GetChainLength() >= killTarget;
    }

    /// <summary>
    /// Called once a chain pop or a nuke has finished killing, so a wave never ends half way
    /// through one.
    /// </summary>
    public void CheckIfPlayerGotEnoughKillsToCompleteLevel()
    {
        if (!waveInProgress || kills < killTarget) return;
        if (Player.instance.IsDead()) return;

        StartCoroutine(WaveClearedCoroutine());
    }

    private IEnumerator WaveClearedCoroutine()
    {
        waveInProgress = false;

        if (wavesSurvivedWithoutTakingDamage < 0)
        {
            wavesSurvivedWithoutTakingDamage = 0;
        }
        else
        {
            wavesSurvivedWithoutTakingDamage++;
        }

        LevelUI.instance.ShowWaveCleared(GetLevelFriendly());
        Player.instance.SetVictoryAnimationPlaying(true);
        EnemySpawner.instance.DespawnAllEnemies();

        yield return new WaitForSeconds(delayAfterWaveCleared);
        Player.instance.SetVictoryAnimationPlaying(false);
        PowerupSpawner.instance.Spawn();

        yield return new WaitForSeconds(delayAfterPowerupsSpawn);
        level++;
        StartWave();
    }

    /// <summary>
    /// Game over: no more waves.
    /// </summary>
    public void StopProgression()
    {
        StopAllCoroutines();
        waveInProgress = false;
    }
}
