/*
 * Holds the catalogue of player robot mods in three categories (core, battery and aux), which mod
 * of each is equipped, and which are unlocked. Equipped indices are static, and SaveManager reads
 * and writes them. Unlock flags live on the single instance registered in Awake and are sized
 * there, so SaveManager must load them after Awake has run. Stepping and equipping keep indices
 * inside each list. EquipMod raises OnModEquipped, and unlocking notifies the achievement system.
 * The icon and purchase helpers combine unlock state, achievement requirements and the coin
 * balance.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class RobotMods : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. The static UnlockMod and ModIsUnlocked methods go through it, so they need an
    /// instance to have run Awake first.
    /// </summary>
    public static RobotMods instance;

    public enum Category
    {
        Core,
        Battery,
        Aux
    }

    [Header("Mod Lists")]
    public PlayerCoreConfig[] coreMods;
    public PlayerBatteryConfig[] batteryMods;
    [FormerlySerializedAs("grappleMods")]
    public PlayerAuxConfig[] auxMods;
    [Header("Unlocking")]
    public bool[] unlockedMods_Core;
    public bool[] unlockedMods_Battery;
    public bool[] unlockedMods_Aux;
    /// <summary>
    /// Static, so the equipped choice does not depend on an instance. The GetEquipped methods index
    /// the mod lists directly with these values.
    /// </summary>
    public static int currentCoreIndex;
    public static int currentBatteryIndex;
    public static int currentAuxIndex;
    [Header("Icons")]
    [SerializeField] private Sprite iconCore;
    [SerializeField] private Sprite iconBattery;
    [FormerlySerializedAs("iconGrapple")]
    [SerializeField] private Sprite iconAux;
    [SerializeField] private Sprite iconLocked;
    [SerializeField] private Sprite iconLockedByAchievement;

    public delegate void ModEquippedAction();
    /// <summary>
    /// Raised only by EquipMod; the GoToNext and GoToPrevious steppers change the equipped index
    /// silently.
    /// </summary>
    public static event ModEquippedAction OnModEquipped;

    private void Awake()
    {
        instance = this;

        // These are fresh all-false arrays with one flag per configured mod. Saved unlock state
        // has to be loaded into them after this point or it is lost.
        unlockedMods_Battery = new bool[batteryMods.Length];
        unlockedMods_Core = new bool[coreMods.Length];
        unlockedMods_Aux = new bool[auxMods.Length];
    }

    private void Start ()
    {
        // Runs the mod-related achievement checks once at startup against the current unlock
        // state.
        AchievementManager.TryRobotModAchievements();
    }

    private void BroadcastModChanged()
    {
        if(OnModEquipped != null)
        {
            OnModEquipped();
        }
    }

    public PlayerCoreConfig GetEquippedCore()
    {
        return coreMods[currentCoreIndex];
    }

    public PlayerBatteryConfig GetEquippedBattery()
    {
        return batteryMods[currentBatteryIndex];
    }

    public PlayerAuxConfig GetEquippedAux()
    {
        return auxMods[currentAuxIndex];
    }

    /// <summary>
    /// Logs and returns null for a category outside the enum. The index is not wrapped, so an
    /// out-of-range i throws.
    /// </summary>
    public PlayerModConfigBase GetModConfig(Category category, int i)
    {
        switch (category)
        {
            case Category.Battery:
                return batteryMods[i];

            case Category.Core:
                return coreMods[i];

            case Category.Aux:
                return auxMods[i];
        }

        Debug.LogError("Category undefined.");
        Debug.LogError("None found.");
        return null;
    }

    public bool ModIsCurrentlyEquipped(Category category, int i)
    {
        switch (category)
        {
            case Category.Battery:
                return currentBatteryIndex == i;

            case Category.Core:
                return currentCoreIndex == i;

            case Category.Aux:
                return currentAuxIndex == i;
        }

        Debug.LogError("Category undefined.");
        return false;
    }

    /// <summary>
    /// Each stepper moves by one and wraps. For example, with 4 core mods, next from 3 gives 0 and
    /// previous from 0 gives 3.
    /// </summary>
    public void GoToNextCore()
    {
        currentCoreIndex++;
        currentCoreIndex = WrapIndexToListSize(currentCoreIndex, coreMods);
    }

    public void GoToPreviousCore()
    {
        currentCoreIndex--;
        currentCoreIndex = WrapIndexToListSize(currentCoreIndex, coreMods);
    }

    public void GoToNextBattery()
    {
        currentBatteryIndex++;
        currentBatteryIndex = WrapIndexToListSize(currentBatteryIndex, batteryMods);
    }

    public void GoToPreviousBattery()
    {
        currentBatteryIndex--;
        currentBatteryIndex = WrapIndexToListSize(currentBatteryIndex, batteryMods);
    }

    public void GoToNextGrapple()
    {
        currentAuxIndex++;
        currentAuxIndex = WrapIndexToListSize(currentAuxIndex, auxMods);
    }

    public void GoToPreviousGrapple()
    {
        currentAuxIndex--;
        currentAuxIndex = WrapIndexToListSize(currentAuxIndex, auxMods);
    }

    /// <summary>
    /// Out-of-range indices are mapped to one end of the list rather than wrapped modulo. With 3
    /// battery mods, i = 7 equips 0 and i = -5 equips 2. An undefined category returns before the
    /// event is raised.
    /// </summary>
    public void EquipMod(Category category, int i)
    {
        switch (category)
        {
            case Category.Battery:
                i = WrapIndexToListSize(i, batteryMods);
                currentBatteryIndex = i;
                break;

            case Category.Core:
                i = WrapIndexToListSize(i, coreMods);
                currentCoreIndex = i;
                break;

            case Category.Aux:
                i = WrapIndexToListSize(i, auxMods);
                currentAuxIndex = i;
                break;

            default:
                Debug.LogError("Category undefined.");
                return;
        }

        BroadcastModChanged();
    }

    /// <summary>
    /// Any negative index maps to the last element, and any index at or past the end maps to the
    /// first; there is no modulo. With an empty list, a negative index yields -1.
    /// </summary>
    private int WrapIndexToListSize(int index, Object[] list)
    {
        if (index < 0)
        {
            return list.Length - 1;
        }
        else if (index >= list.Length)
        {
            return 0;
        }
        else
        {
            return index;
        }
    }

    /// <summary>
    /// Sets the flag on the single instance without wrapping i. It then records the one-mod
    /// achievement requirement and re-runs the mod achievement checks, and both happen even when
    /// the mod was already unlocked.
    /// </summary>
    public static void UnlockMod(Category category, int i)
    {
        switch (category)
        {
            case Category.Battery:
                instance.unlockedMods_Battery[i] = true;
                break;

            case Category.Core:
                instance.unlockedMods_Core[i] = true;
                break;

            case Category.Aux:
                instance.unlockedMods_Aux[i] = true;
                break;

            default:
                Debug.LogError("Category undefined.");
                return;
        }
        AchievementManager.AchievementRequirementMet(Achievement.Unlock_OneMod);
        AchievementManager.TryRobotModAchievements();
    }

    public static bool ModIsUnlocked(Category category, int i)
    {
        switch (category)
        {
            case Category.Battery:
                return instance.unlockedMods_Battery[i];

            case Category.Core:
                return instance.unlockedMods_Core[i];

            case Category.Aux:
                return instance.unlockedMods_Aux[i];
        }

        Debug.LogError("Category undefined.");
        return false;
    }

    /// <summary>
    /// Checks in priority order. An unmet achievement requirement shows the achievement lock even
    /// for an unlocked mod; otherwise a locked mod shows the plain lock, and an unlocked mod shows
    /// its category icon.
    /// </summary>
    public Sprite GetIcon(Category category, bool unlocked, bool achievementRequirementMet)
    {
        if(achievementRequirementMet == false)
        {
            return iconLockedByAchievement;
        }

        if(unlocked == false)
        {
            return iconLocked;
        }

        switch (category)
        {
            case Category.Battery:
                return iconBattery;

            case Category.Core:
                return iconCore;

            case Category.Aux:
                return iconAux;
        }

        Debug.LogError("Category undefined.");
        return iconLocked;
    }

    /// <summary>
    /// Returns true when everything is force-unlocked or the mod has no requirement. Otherwise it
    /// uses the achievement's enum value as an index into AchievementManager.unlockedAchievements.
    /// </summary>
    public static bool AchievementRequirementMet(PlayerModConfigBase config)
    {
        if (App.ShouldUnlockEverything())
        {
            return true;
        }

        if (config.achievementRequirement == Achievement.None)
        {
            return true;
        }

        return AchievementManager.unlockedAchievements[(int)config.achievementRequirement];
    }

    /// <summary>
    /// Returns true as soon as any locked mod in any category is both affordable and has its
    /// achievement requirement met. A price equal to the coin balance counts as affordable, so a
    /// locked core mod priced 50 with 50 coins and no requirement returns true.
    /// </summary>
    public bool ModsAvailableToBuy()
    {
        for (int i = 0; i < coreMods.Length; i++)
        {
            if (!unlockedMods_Core[i])
            {
                if(Coins.coins >= coreMods[i].price)
                {
                    if(AchievementRequirementMet(coreMods[i]))
                    {
                        return true;
                    }
                }
            }
        }

        for (int i = 0; i < batteryMods.Length; i++)
        {
            if (!unlockedMods_Battery[i])
            {
                if (Coins.coins >= batteryMods[i].price)
                {
                    if (AchievementRequirementMet(batteryMods[i]))
                    {
                        return true;
                    }
                }
            }
        }

        for (int i = 0; i < auxMods.Length; i++)
        {
            if (!unlockedMods_Aux[i])
            {
                if (Coins.coins >= auxMods[i].price)
                {
                    if (AchievementRequirementMet(auxMods[i]))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
