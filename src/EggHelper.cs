using System.Globalization;
using UnityEngine;

namespace EggTools
{
    /// <summary>
    /// Small maths, chance and text helpers shared across the game.
    /// </summary>
    public static class EggHelper
    {
        /// <summary>
        /// The vector from one point to another, optionally of length 1.
        /// </summary>
        public static Vector2 GetDirectionBetweenPoints2D(Vector2 from, Vector2 to, bool normalise)
        {
            Vector2 direction = to - from;
            return normalise ? direction.normalized : direction;
        }

        /// <summary>
        /// For example, 30 of a maximum of 120 gives 0.25.
        /// </summary>
        public static float GetValueAsFractionOfMaximum(float value, float maximum)
        {
            return value / maximum;
        }

        /// <summary>
        /// True with the given probability: 0 never, 1 always.
        /// </summary>
        public static bool RandomChance(float chance)
        {
            return Random.value < chance;
        }

        /// <summary>
        /// Sprites face right, so they flip when the direction is left (negative).
        /// </summary>
        public static bool GetSpriteFlipByDirection(int horizontalDirection)
        {
            return horizontalDirection < 0;
        }

        /// <summary>
        /// Groups thousands with commas whatever the language, e.g. 12345 gives "12,345".
        /// </summary>
        public static string DisplayLargeNumberWithCommas(int number)
        {
            return number.ToString("N0", CultureInfo.InvariantCulture);
        }
    }
}
