namespace Assets.Scripts.General
{
    /// <summary>
    /// The channel, the player's game id and the server entered, set from the settings and the login.
    /// </summary>
    public static class ServerData
    {
        public static ChannelType channelType = ChannelType.None;
        public static long gameUseID;
        public static string CurrentServerID = string.Empty;
    }
}
