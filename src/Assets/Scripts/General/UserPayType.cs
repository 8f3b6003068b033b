/*
 * Player pay kinds; PayControl.UserType starts as Normal (0).
 */
namespace Assets.Scripts.General
{
    public enum UserPayType
    {
        Normal = 0,
        WightList = 1,
    }
}
