// Stand-in for the game server: login, server time and the player's paid total.
using System;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public const int LoginRefused = 613;

        /// <summary>The body is the channel login; a body without a channel is refused.</summary>
        [Action("login")]
        private JsonData Login(Request request)
        {
            if (!request.Args.IsObject || !request.Args.Keys.Contains("channel"))
            {
                throw new ServerError(LoginRefused);
            }
            var data = new JsonData();
            foreach (string key in new[] { "id", "name", "guild", "level", "levelId", "vip", "exp", "reincarnation", "payFree", "balls", "items" })
            {
                data[key] = Player[key];
            }
            data["token"] = "token-" + Player["id"] + "-" + request.Args["channel"];
            return data;
        }

        [Action("serverTime")]
        private JsonData ServerTime(Request request)
        {
            return Array(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        [Action("payInfo")]
        private JsonData PayInfo(Request request)
        {
            return Array(Int("paid"));
        }
    }
}
