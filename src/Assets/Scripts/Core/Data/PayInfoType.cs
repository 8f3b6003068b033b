/*
 * Kind of pay info asked for; GetPayInFo sends it as 0.
 */
namespace Assets.Scripts.Core.Data
{
    public enum PayInfoType
    {
        Normal = 0,
    }
}
