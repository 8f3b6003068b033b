namespace Assets.Scripts.Core.Items
{
    /// <summary>
    /// One entry of the player's mystery shop: its store row, whether it is sold out, and its kind.
    /// </summary>
    public class MysteryData
    {
        public MysteriousStoreConfig MysteryStoreData;
        public bool SoldOut;
        public MysteryType Type;
    }
}
