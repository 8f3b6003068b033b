/*
 * Kinds of level change; only a successful reborn is defined.
 */
namespace Assets.Scripts.Core.Combat
{
    public enum LevelUpType
    {
        RebornSuccess,
    }
}
