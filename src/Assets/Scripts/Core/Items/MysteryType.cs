/*
 * Kinds of mystery shop entry, as held in MysteryData.Type.
 */
namespace Assets.Scripts.Core.Items
{
    public enum MysteryType
    {
        Normal = 0,
        Trump = 1,
    }
}
