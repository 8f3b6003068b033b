using Assets.Scripts.Core.Items;

namespace Assets.Scripts.Core.Pools
{
    /// <summary>
    /// Makes the items shown in reward lists: equipment of a quality, and token items (9001 coin,
    /// 9002 diamond).
    /// </summary>
    public class ItemPool
    {
        public BaseItem GetEquipment(int id, ItemQuality quality)
        {
            BaseItem item = ItemTransformer.TransformItem(2, id, 1);
            item.Quality = quality;
            return item;
        }

        /// <summary>showCount puts the amount on the item; otherwise it shows as one.</summary>
        public BaseItem GetTokenItem(int id, ulong amount, bool showCount)
        {
            return ItemTransformer.TransformItem(1, id, showCount ? (int)amount : 1);
        }
    }
}
