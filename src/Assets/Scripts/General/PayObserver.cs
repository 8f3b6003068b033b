namespace Assets.Scripts.General
{
    /// <summary>
    /// Marks a payment in progress: no other order may start until it closes.
    /// </summary>
    public static class PayObserver
    {
        public static void PayStart()
        {
            PayControl.CANCLICK = false;
        }

        public static void PayClose()
        {
            PayControl.CANCLICK = true;
        }
    }
}
