/*
 * Payment channels as byte values; PayControl's pay calls default to None.
 */
namespace Assets.Scripts.General
{
    public enum PayChannelType : byte
    {
        None = 0,
        AliPay = 1,
        WxPay = 2,
    }
}
