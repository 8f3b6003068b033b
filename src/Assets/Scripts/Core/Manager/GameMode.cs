/*
 * Names the two modes GameManager switches between, normal and boss.
 */
namespace Assets.Scripts.Core.Manager
{
    public enum GameMode
    {
        LevelNormal,
        LevelBoss,
    }
}
