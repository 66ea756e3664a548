/*
 * On each enable, shows the marker only when RobotMods reports mods available to buy.
 */
using UnityEngine;

public class RobotShopPurchasesAvailableIcon : MonoBehaviour
{
    [SerializeField] private GameObject availableIcon = null;

    void OnEnable()
    {
        availableIcon.SetActive(RobotMods.instance.ModsAvailableToBuy());
    }

}
