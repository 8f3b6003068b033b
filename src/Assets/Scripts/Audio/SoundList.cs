/*
 * Names the sounds that SoundManager.PlaySound can play and print.
 */
namespace Assets.Scripts.Audio
{
    public enum SoundList
    {
        BuyDiamonds,
        Win,
        Failed,
    }
}
