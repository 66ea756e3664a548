/*
 * Draws the player's energy as a masked fill bar with two trailing change bars. Each call to
 * UpdateEnergyInGauge compares the new energy with the stored value: a drop snaps the main bar
 * down and leaves the negative bar at the old level, and a gain raises the positive bar while the
 * main bar stays behind. After a short delay, LateUpdate shrinks the negative bar or grows the
 * main bar toward the real level. Fill amounts are energy divided by the player's max energy.
 * Start sizes the gauge from the battery config, and the fill sprite switches to a low version
 * when the grapple lacks energy to attack.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyGauge : MonoBehaviour
{
    public static EnergyGauge instance;

    [SerializeField] private Image gaugeBorder;

    [SerializeField] private Image barMasked;
    [SerializeField] private Image barMask;

    [SerializeField] private Image negativeChangeBarMasked;
    [SerializeField] private Image negativeChangeBarMask;

    [SerializeField] private Image positiveChangeBarMasked;
    [SerializeField] private Image positiveChangeBarMask;

    [SerializeField] private RainbowImage[] rainbows;

    [SerializeField] private FlashComponent notEnoughEnergyWarning;

    [SerializeField] private Sprite fillTextureNormal;
    [SerializeField] private Sprite fillTextureLow;

    [SerializeField] private Animation cAnimation;

    private float currentEnergy = 100;
    /// <summary>
    /// Cached 0..1 fraction of max energy, refreshed every LateUpdate; it starts as a full gauge.
    /// </summary>
    private float currentEnergyAsFillAmount = 1;

    [SerializeField] private RectTransform gaugeRect;

    [SerializeField] private float delayBeforeChangeBarCatchesUp = 0.5f;
    [SerializeField] private float changeBarCatchUpSpeed = 2;

    /// <summary>
    /// Time.time of the latest gain or drop; each change bar waits delayBeforeChangeBarCatchesUp
    /// after it before moving.
    /// </summary>
    private float lastPositiveChangeTime;
    private float lastNegativeChangeTime;

    private void Awake()
    {
        instance = this;

        notEnoughEnergyWarning.gameObject.SetActive(false);
    }

    private void Start()
    {
        // The height follows the battery, energyCells times energyPerCell, e.g. 4 cells of 25 give
        // a height of 100; the width is kept as it is.
        gaugeRect.sizeDelta = new Vector2(gaugeRect.sizeDelta.x, Player.instance.batteryConfig.energyCells * Player.instance.cEnergy.energyPerCell);
        gaugeBorder.sprite = Player.instance.batteryConfig.energyGaugeSprite;

        //Reparent notEnoughEnergyWarning to the Canvas because when the gauge is flashing it also wobbles.  Want this warning to have a stable position
        notEnoughEnergyWarning.transform.SetParent(transform.parent);
    }

    private void LateUpdate()
    {
        currentEnergyAsFillAmount = GetCurrentEnergyAsFillAmount();

        // With delay 0.5 and speed 2, a drop at t = 10 s starts shrinking the negative bar at 10.5
        // s by 2 fill units per second, so a 0.3 drop takes about 0.15 s.
        if (Time.time >= lastNegativeChangeTime + delayBeforeChangeBarCatchesUp)
        {
            //Negative change bar catches up
            if (negativeChangeBarMask.fillAmount > currentEnergyAsFillAmount)
            {
                negativeChangeBarMask.fillAmount -= changeBarCatchUpSpeed * Time.deltaTime;
            }
        }

        if (Time.time >= lastPositiveChangeTime + delayBeforeChangeBarCatchesUp)
        {
            //Positive change bar catches up
            if (barMask.fillAmount < currentEnergyAsFillAmount)
            {
                // On a gain it is the main bar that catches up, rising to the level the positive
                // bar was already set to.
                barMask.fillAmount += changeBarCatchUpSpeed * Time.deltaTime;
            }
        }
    }

    public void UpdateEnergyInGauge(float newEnergy, bool autoRegen)
    {
        float newEnergyAsFillAmount = GetEnergyAsFillAmount(newEnergy);

        if (currentEnergy > newEnergy) //Negative change, show in negative bar
        {
            //Disable positive bar
            positiveChangeBarMask.gameObject.SetActive(false);
            //Show negative bar
            negativeChangeBarMask.gameObject.SetActive(true);
            //Restart delay for change bar catching up to main bar
            lastNegativeChangeTime = Time.time;
            //Initialising negative bar to current value on main bar
            if (barMask.fillAmount > negativeChangeBarMask.fillAmount)
            {
                negativeChangeBarMask.fillAmount = barMask.fillAmount;
            }

            barMask.fillAmount = newEnergyAsFillAmount;
            // Keeps the hidden positive bar at the new level, so that a later gain starts from
            // there.
            positiveChangeBarMask.fillAmount = newEnergyAsFillAmount;
        }
        else if (currentEnergy < newEnergy) //Positive change, show in positive bar
        {
            //Disable negative bar
            negativeChangeBarMask.gameObject.SetActive(false);
            //Show positive bar
            positiveChangeBarMask.gameObject.SetActive(true);
            //Restart delay for change bar catching up to main bar
            if (!autoRegen)
            {
                lastPositiveChangeTime = Time.time;
                positiveChangeBarMask.fillAmount = newEnergyAsFillAmount;
            }
        }


        // Equal energy takes neither branch; the stored value and the fill sprite are still
        // updated.
        currentEnergy = newEnergy;


        Sprite newFillTexture = GetFillTexture();

        if (barMasked.sprite != newFillTexture)
        {
            barMasked.sprite = newFillTexture;
        }
    }

    private float GetCurrentEnergyAsFillAmount()
    {
        return GetEnergyAsFillAmount(currentEnergy);
    }

    private float GetEnergyAsFillAmount(float energy)
    {
        // For example, 30 energy against a maximum of 120 gives a fill amount of 0.25.
        return energy / Player.instance.cEnergy.GetMaxEnergy();
    }

    public void BoostEnergy()
    {
        cAnimation.Play("EnergyGauge_Replen");
    }

    public void NotEnoughEnergy()
    {
        cAnimation.Play("EnergyGauge_Error");

        // The warning was reparented in Start, so its flashing stays in place while the gauge
        // plays its error animation.
        notEnoughEnergyWarning.gameObject.SetActive(true);
        notEnoughEnergyWarning.StartFlashing();
    }

    private Sprite GetFillTexture()
    {
        if (Player.instance.cGrapple.HasEnoughEnergyToAttack())
        {
            return fillTextureNormal;
        }
        else
        {
            return fillTextureLow;
        }
    }


}
