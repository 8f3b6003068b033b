/*
 * Keeps the player's bag as consumable amounts by item id, plus a list of equipment pieces.
 * Entries are made on first use from ItemTransformer's display data. SetItems replaces the whole
 * bag from a JSON map, AddItemByJson adds server reward triples on top, and GetTokenAmount reads
 * an amount back.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Items;
using Assets.Scripts.General;
using Assets.Scripts.UI.Tips;
using LitJson;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// The player's bag: item amounts (tokens 9001 coin and 9002 diamond among them) from the login
    /// and from the server's replies, and the equipment pieces gained.
    /// </summary>
    public class InventoryManager : MonoBehaviourSingleton<InventoryManager>
    {
        public const int TypeEquipment = 2;

        private readonly Dictionary<int, ConsumableItem> _items = new Dictionary<int, ConsumableItem>();
        private readonly List<BaseItem> _equipments = new List<BaseItem>();

        /// <summary>Sets the amounts from a JSON object of item id to amount.</summary>
        public void SetItems(JsonData amounts)
        {
            // Both collections are emptied first, so equipment gained earlier is dropped too and
            // only the ids in the map remain.
            _items.Clear();
            _equipments.Clear();
            foreach (string id in amounts.Keys)
            {
                GetConsumableItem(int.Parse(id)).CurrentAmount = int.Parse(amounts[id].ToString());
            }
        }

        public ConsumableItem GetConsumableItem(int id)
        {
            ConsumableItem item;
            // An unseen id gets a stored entry at amount 0 whose name, quality and icon come from
            // the type 1 item, so even a read adds the id to the bag.
            if (!_items.TryGetValue(id, out item))
            {
                BaseItem shown = ItemTransformer.TransformItem(1, id, 0);
                item = new ConsumableItem { ItemType = 1, ItemId = id, ItemName = shown.ItemName, Quality = shown.Quality, ItemIconId = shown.ItemIconId };
                _items[id] = item;
            }
            return item;
        }

        public ulong GetTokenAmount(int id)
        {
            // A negative amount, which UseItem can leave, reads as 0 instead of wrapping to a huge
            // ulong.
            return (ulong)System.Math.Max(0, GetConsumableItem(id).CurrentAmount);
        }

        public int EquipmentCount
        {
            get { return _equipments.Count; }
        }

        /// <summary>Adds the (type, id, count) triples the server gave; notify tips what was gained.</summary>
        public void AddItemByJson(JsonData items, bool notify)
        {
            // Only whole triples are read: with 7 elements, i is 0 and then 3, and the seventh
            // element is skipped.
            for (int i = 0; i + 2 < items.Count; i += 3)
            {
                int type = (int)items[i], id = (int)items[i + 1], count = (int)items[i + 2];
                BaseItem item = ItemTransformer.TransformItem(type, id, count);
                if (type == TypeEquipment)
                {
                    // The same BaseItem object is added once per piece, so EquipmentCount grows by
                    // count.
                    for (int n = 0; n < count; n++)
                    {
                        _equipments.Add(item);
                    }
                }
                else
                {
                    GetConsumableItem(id).CurrentAmount += count;
                }
                if (notify)
                {
                    MonoBehaviourSingleton<TipControl>.Instance.Tip_One(item.ItemName + " +" + count);
                }
            }
        }

        public void AutoDecomposeAllEquipment()
        {
            // Only the equipment list is emptied; nothing is credited to the bag here.
            _equipments.Clear();
        }
    }
}
