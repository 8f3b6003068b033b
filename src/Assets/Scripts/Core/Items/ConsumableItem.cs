namespace Assets.Scripts.Core.Items
{
    /// <summary>
    /// An item of the bag that is used up, such as a reborn ball.
    /// </summary>
    public class ConsumableItem : BaseItem
    {
        public int CurrentAmount;

        public void UseItem(int count)
        {
            CurrentAmount -= count;
        }
    }
}
