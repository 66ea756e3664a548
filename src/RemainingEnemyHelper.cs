using UnityEngine;

/// <summary>
/// Shows remote hints for the last enemies once most of a wave has been grappled.
/// </summary>
public class RemainingEnemyHelper : MonoBehaviour
{
    [SerializeField, Range(0f, 1f)]
    private float levelCompletePercentage = 0.9f;

    [SerializeField] private float delayAfterNormalCheck = 3f;
    [SerializeField] private float delayAfterGrabbingEnemy = 5f;
    [SerializeField] private float delayAfterShowingHelpers = 10f;

    /// <summary>
    /// Static so GrabbedEnemy can push it back without a reference; only one helper instance is
    /// expected.
    /// </summary>
    private static float nextCheckTime;
    private static RemainingEnemyHelper instance;

    private void Awake()
    {
        instance = this;
    }

    //To avoid unnecessarily making new waves/helpers, the next check time is
    //shifted when the player catches an enemy normally
    public static void GrabbedEnemy()
    {
        // Throws if no helper has woken yet, since instance is still null.
        nextCheckTime = Time.time + instance.delayAfterGrabbingEnemy;
    }

    private void Update()
    {
        //Next check period
        if (Time.time < nextCheckTime)
        {
            return;
        }

        //Current wave not finished (normally)
        if (LevelProgression.instance.GetWaveGrappleProgressAsFraction()
            < levelCompletePercentage)
        {
            // Rechecks every delayAfterNormalCheck seconds until the threshold, e.g. 0.9 of the
            // wave, is reached.
            nextCheckTime = Time.time + delayAfterNormalCheck;
            return;
        }

        //Current wave is close enough to being finished that we should
        //show helpers to hint at it remotely
        EnemySpawner.instance.ShowRemainingEnemyHelpers();
        // Waits longer before showing helpers again so they are not respawned every frame.
        nextCheckTime = Time.time + delayAfterShowingHelpers;
    }
}
