/*
 * Picks a colour by the quality's integer value, so a quality of 3 uses Colors[3].
 */
using Assets.Scripts.Core.Items;

namespace Assets.Scripts.Core.Settings
{
    /// <summary>
    /// Wraps a text in its quality's colour tag.
    /// </summary>
    public static class QualityColor
    {
        private static readonly string[] Colors = { "#FFFFFF", "#FFFFFF", "#3BE43B", "#3B8BFF", "#C13BFF", "#FF8C1A", "#FF3B3B" };

        public static string TransToColor(string text, ItemQuality quality)
        {
            int index = (int)quality;
            // Values below 0 or at 7 or above fall back to the first entry.
            return string.Format("<color={0}>{1}</color>", Colors[index >= 0 && index < Colors.Length ? index : 0], text);
        }
    }
}
