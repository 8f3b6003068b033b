namespace Assets.Scripts.Core.Data
{
    /// <summary>
    /// The game server this build talks to, read from Resources/Settings.json.
    /// </summary>
    public class ServerContext
    {
        public string ServerAddress;
        public int ServerId;
        public string ChannelType;

        public int GetRealCurrnetId()
        {
            return ServerId;
        }
    }
}
