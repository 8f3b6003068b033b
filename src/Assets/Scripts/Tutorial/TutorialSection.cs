/*
 * Names the tutorial steps; declaration order sets each member's numeric value.
 */
namespace Assets.Scripts.Tutorial
{
    public enum TutorialSection
    {
        ChallengeBoss1,
        ChallengeBoss2,
        ChallengeBoss3Again,
        ChangeEquipment,
        ActiveArtifactSuit,
    }
}
