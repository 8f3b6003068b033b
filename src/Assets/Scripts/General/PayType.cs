namespace Assets.Scripts.General
{
    /// <summary>
    /// The kind of product ordered; PayProductConfig keys are the pay type times 1000 plus the item id.
    /// </summary>
    public enum PayType
    {
        Normal = 1,
        FirstPay = 2,
        Mystery = 3,
    }
}
