/// <summary>
/// Named game settings, each read from its GameConfigConfig row.
/// </summary>
public static class GameConfig
{
    public static long RebornBallExp { get { return GameConfigConfig.Get(1).Value; } }
    public static long RebornSuperBallExp { get { return GameConfigConfig.Get(2).Value; } }
    public static int MaxRebornBallCount { get { return GameConfigConfig.Get(3).Value; } }
    public static int MaxRebornSuperBallCount { get { return GameConfigConfig.Get(4).Value; } }
    public static int CheckBuyText { get { return GameConfigConfig.Get(5).Value; } }
}
