/*
 * Builds display items from (type, id, count) data. Chests are named from ItemChestConfig and
 * every other type from ItemConfig. When a table has no row for the id, the id's text becomes the
 * name and Normal the quality, and for non-chests the id also serves as the icon.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Core.Items
{
    /// <summary>
    /// Turns (type, id, count) triples into items named from the item tables.
    /// </summary>
    public static class ItemTransformer
    {
        public const int TypeChest = 3;

        public static BaseItem TransformItem(int type, int id, int count)
        {
            var item = new BaseItem { ItemType = type, ItemId = id, Count = count };
            // Chests always get Normal quality and their own id as icon, whatever the table holds.
            if (type == TypeChest)
            {
                ItemChestConfig chest = ItemChestConfig.Get(id);
                item.ItemName = chest != null ? chest.ChestName : id.ToString();
                item.Quality = ItemQuality.Normal;
                item.ItemIconId = id;
                return item;
            }
            ItemConfig config = ItemConfig.Get(id);
            item.ItemName = config != null ? config.ItemName : id.ToString();
            item.Quality = config != null ? (ItemQuality)config.Quality : ItemQuality.Normal;
            item.ItemIconId = config != null ? config.Icon : id;
            return item;
        }

        public static List<BaseItem> TransformItems(int[] triples)
        {
            var items = new List<BaseItem>();
            // Length / 3 drops one or two trailing numbers: [1,1001,5,3,7,1] gives two items, and
            // a seventh number would be ignored.
            for (int i = 0; i < triples.Length / 3; i++)
            {
                items.Add(TransformItem(triples[i * 3], triples[i * 3 + 1], triples[i * 3 + 2]));
            }
            return items;
        }
    }
}
