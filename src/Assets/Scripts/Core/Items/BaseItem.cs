namespace Assets.Scripts.Core.Items
{
    /// <summary>
    /// One item as shown: its kind (1 item, 2 equipment, 3 chest), id, name, quality and count.
    /// </summary>
    public class BaseItem
    {
        public int ItemType;
        public int ItemId;
        public string ItemName;
        public ItemQuality Quality;
        public int ItemIconId;
        public long Count;
    }
}
