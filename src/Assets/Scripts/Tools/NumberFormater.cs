/*
 * Shortens a count with the suffix 万 at 10000 and 亿 at 100000000, keeping one decimal and the
 * sign.
 */
namespace Assets.Scripts.Tools
{
    /// <summary>
    /// Shortens large numbers: 12345 shows as 1.2万, 123456789 as 1.2亿.
    /// </summary>
    public static class NumberFormater
    {
        public static string FormatNumber(long number)
        {
            long abs = number < 0 ? -number : number;
            if (abs >= 100000000L)
            {
                return (number / 100000000d).ToString("0.#") + "亿";
            }
            if (abs >= 10000L)
            {
                // Example: 99960 / 10000 = 9.996 rounds to "10万"; -15000 gives "-1.5万".
                return (number / 10000d).ToString("0.#") + "万";
            }
            return number.ToString();
        }
    }
}
