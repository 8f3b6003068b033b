/*
 * Counts stage losses per stage id for this run only, in a static dictionary that starts empty;
 * nothing here saves or resets it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Records of the game's events: how often each stage was lost.
    /// </summary>
    public static class Statistics
    {
        private static readonly Dictionary<int, int> FailedLevels = new Dictionary<int, int>();

        public static void FailedLevel(int levelId)
        {
            // A stage lost for the first time reads 0 and is stored as 1.
            FailedLevels[levelId] = GetFailedCount(levelId) + 1;
            Debug.Log("[Statistics] stage " + levelId + " lost " + FailedLevels[levelId] + " time(s)");
        }

        public static int GetFailedCount(int levelId)
        {
            int count;
            return FailedLevels.TryGetValue(levelId, out count) ? count : 0;
        }
    }
}
