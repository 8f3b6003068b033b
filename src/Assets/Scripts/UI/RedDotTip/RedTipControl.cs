using System.Collections.Generic;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.UI.RedDotTip
{
    /// <summary>
    /// Keeps the red dots the server tells of, by type: a count (shown when above 0), and whether it is
    /// dirty, that is out of date until the server is asked again.
    /// </summary>
    public class RedTipControl : MonoBehaviourSingleton<RedTipControl>
    {
        private readonly Dictionary<RedDotType, int> _serverRedDots = new Dictionary<RedDotType, int>();
        private readonly HashSet<RedDotType> _dirty = new HashSet<RedDotType>();

        public void SetServerRedDotActive(RedDotType type, int count)
        {
            _serverRedDots[type] = count;
            _dirty.Remove(type);
            Debug.Log("[RedDot] " + type + " " + count);
        }

        public void SetServerRedDotDirty(RedDotType type, int count)
        {
            _serverRedDots[type] = count;
            _dirty.Add(type);
            Debug.Log("[RedDot] " + type + " " + count + " dirty");
        }

        public int GetServerRedDot(RedDotType type)
        {
            int count;
            return _serverRedDots.TryGetValue(type, out count) ? count : 0;
        }

        public bool IsServerRedDotDirty(RedDotType type)
        {
            return _dirty.Contains(type);
        }
    }
}
