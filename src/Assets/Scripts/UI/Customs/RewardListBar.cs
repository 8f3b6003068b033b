using System.Collections.Generic;
using Assets.Scripts.Core.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.Customs
{
    /// <summary>
    /// A scrolling grid of reward items, one entry (name and count) per item given.
    /// </summary>
    [RequireComponent(typeof(GridLayoutGroup), typeof(ScrollRect))]
    public class RewardListBar : MonoBehaviour
    {
        private readonly List<GameObject> _items = new List<GameObject>();

        public void Init(List<BaseItem> items)
        {
            RecycleItems();
            for (int i = 0; i < items.Count; i++)
            {
                var go = new GameObject("Item" + (i + 1));
                go.transform.SetParent(transform, false);
                go.AddComponent<Text>().text = items[i].ItemName + " x" + items[i].Count;
                _items.Add(go);
            }
        }

        /// <summary>Removes the shown items; clearAll is kept for the callers that pool them.</summary>
        public void RecycleItems(bool clearAll = false)
        {
            foreach (GameObject item in _items)
            {
                Destroy(item);
            }
            _items.Clear();
        }
    }
}
