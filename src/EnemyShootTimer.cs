using System.Collections;
using UnityEngine;

/// <summary>
/// Counts down to an enemy's next volley and fires it through ShootBaseEnemy, one shot every
/// volleyDelay seconds. The delays arrive already scaled by tier and difficulty.
/// </summary>
public class EnemyShootTimer : MonoBehaviour
{
    [SerializeField] private ShootBaseEnemy cShoot;

    private float shootDelay;
    private int volleyCount;
    private float volleyDelay;
    private bool aimEveryBulletInVolley;

    private float timeUntilVolley;
    private bool volleyInProgress;

    private void Awake()
    {
        if (cShoot == null) cShoot = GetComponent<ShootBaseEnemy>();
    }

    public void Initialise(float _shootDelay, int _volleyCount, float _volleyDelay, bool _aimEveryBulletInVolley)
    {
        shootDelay = _shootDelay;
        volleyCount = _volleyCount;
        volleyDelay = _volleyDelay;
        aimEveryBulletInVolley = _aimEveryBulletInVolley;
        enabled = true;
        StopAllShotsAndResetTimer();
    }

    private void Update()
    {
        if (volleyInProgress || volleyCount <= 0) return;

        timeUntilVolley -= Time.deltaTime;
        if (timeUntilVolley <= 0f)
        {
            StartCoroutine(VolleyCoroutine());
        }
    }

    /// <summary>
    /// Without aimEveryBulletInVolley the whole volley keeps the direction aimed at its start.
    /// </summary>
    private IEnumerator VolleyCoroutine()
    {
        volleyInProgress = true;
        Vector2 direction = cShoot.GetDirectionToPlayer();

        for (int i = 0; i < volleyCount; i++)
        {
            if (i > 0)
            {
                yield return new WaitForSeconds(volleyDelay);
                if (aimEveryBulletInVolley) direction = cShoot.GetDirectionToPlayer();
            }
            cShoot.Shoot(direction);
        }

        volleyInProgress = false;
        ResetTimer();
    }

    public void ResetTimer()
    {
        timeUntilVolley = shootDelay;
    }

    public void StopAllShotsAndResetTimer()
    {
        StopAllCoroutines();
        volleyInProgress = false;
        ResetTimer();
    }
}
