namespace Assets.Scripts.UI.RedDotTip
{
    public enum RedDotType
    {
        MailRed,
        Reborn,
    }
}
