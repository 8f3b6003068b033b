/*
 * Builds and sends per-channel SDK data, choosing the path from the channel type: login content,
 * player role reports, exit checks and gating of server entry. ChannelContentBytes turns the
 * channel's login JSON into a ChannelLogin, stores it in channelLogin and returns it as UTF-8 JSON
 * bytes. SendPlayerInfo either calls savePlayerInfo through PayControl.jaro at once or first
 * fetches the server time, in which case OnServerTimeBack sends the report with that time. The
 * static fields isCreatRole and CurrentSendStatus carry state from SendPlayerInfo into that
 * callback, so they are set before the request is issued. CheckCanEnterServer and
 * GetCanEnterServer decide when LoginServer runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI.Tips;
using LitJson;
public static class ChannelControl {
    /// <summary>
    /// This is the login payload that ChannelContentBytes serializes. channel holds the int value
    /// of the ChannelType, and content holds the fields read for that channel.
    /// </summary>
    public class ChannelLogin
    {
        public int channel;
        public ChannelContent content;
    }

    /// <summary>
    /// ChannelPayControl.CheckChannelPay fills this from the order object of a pay response.
    /// Missing sign, base and orderId become empty strings there.
    /// </summary>
    public class ChannelPay
    {
        public string sign;
        public string baseInfo;
        public JsonData info;
        public string orderId;
    }

    /// <summary>
    /// One flat class serves every channel. CheckChannelContent sets signatures and then only the
    /// fields that its channel case reads; every other field keeps its default.
    /// </summary>
    public class ChannelContent
    {
        /** 华为 */
        public string ts;
        public string playerId;
        public string playerLevel;
        public string playerSSign;
        /** Oppo */
        public string token;
        public string fileId;
        /** vivo */
        public string authtoken;
        public string from;
        /** 魅族 */
        public string uid;
        public string session_id;
        /** UC */
        public string sid;
        /** Dangle */
        public string umid;
        public string code;
        /** MI */
        public string session;
        /** 腾讯sdk */
        public int channel;
        public string platform;
        public string openid;
        public string openkey;
        public string paykey;
        public string pf;
        public string pfkey;
        //百度
        public string AccessToken;
        public string game_id;
        public string signatures;
        //360
        public string access_token;
        public string channel_code;
        //易接
        public string sdk;
        public string app;
        public string uin;
        public string sess;
        //uc 和 易接
        public string super_user_id;
    }

    /// <summary>
    /// SetPlayerInFo fills this per channel and serializes it with JsonMapper. Fields a channel
    /// case does not set stay at their defaults, so roleCTime is 0 when no server time is passed.
    /// </summary>
    public class PlayerInfo
    {
        public string roleId;
        public string roleName;
        public int roleLevel;
        public string roleLevelText;
        public long roleCTime;
        public string zoneId;
        public string zoneName;
        //帮派（非必须）
        public string guildName;
        public string chapterId;//章节
        public long combatPower;//战力
        public ulong diamon;//钻石
        public ulong coin;//金币
        //余额（非必须）
        public string balance;
        //余额名称（非必须）
        public string balanceId;
        public string balanceName;
    }

    /// <summary>
    /// enterserver (2) and enterServer (3) are separate members that differ only in case.
    /// OnServerTimeBack sends the member name through ToString, so the exact spelling chosen in
    /// SendPlayerInfo is what the SDK receives.
    /// </summary>
    public enum SendStatus
    {
        createrole = 0, // 创建角色
        levelup = 1,     // 角色升级
        enterserver = 2, // 进入游戏
        enterServer = 3,
        gameexit = 4, //退出游戏
    }

    /// <summary>
    /// SetChannelData writes ChannelId, SdkId and SdkName together.
    /// </summary>
    public static int ChannelId;
    public static string SdkId;
    public static string SdkName;
    /// <summary>
    /// Overwritten on every ChannelContentBytes call with the most recently built login.
    /// </summary>
    public static ChannelLogin channelLogin;
    /// <summary>
    /// Set by GetCanEnterServer from the value it receives.
    /// </summary>
    public static bool CanEnterServer;
    /// <summary>
    /// Carries createRole from SendPlayerInfo to OnServerTimeBack for UC and GuardQk, because the
    /// report for those channels is sent only after the server time arrives.
    /// </summary>
    public static bool isCreatRole;
    /// <summary>
    /// Holds the last server time parsed in OnServerTimeBack.
    /// </summary>
    public static long CurrentServerTime;
    /// <summary>
    /// Starts as enterServer. On an exit-only call for channels other than YiJie it is not
    /// reassigned, so the previous status is sent again.
    /// </summary>
    public static SendStatus CurrentSendStatus = SendStatus.enterServer;

    private static Action<int, JsonData> fw ;

    public static void SetChannelData(int id, string playerId, string name)
    {
        ChannelControl.ChannelId = id;
        ChannelControl.SdkId = playerId;
        ChannelControl.SdkName = name;
    }

    /// <summary>
    /// The content is built from the channelType argument, but the header branch switches on
    /// ServerData.channelType. The two agree only when the caller passes the current channel.
    /// </summary>
    public static byte[] ChannelContentBytes(ChannelType channelType, JsonData contentData)
    {
        ChannelLogin login = new ChannelLogin();
        login.channel = (int)channelType;
        login.content = CheckChannelContent(channelType, contentData);
        channelLogin = login;
        
        switch (ServerData.channelType)
        {
            case ChannelType.TencentYybao:
                if (UseJsonData.LoginHeader.ContainsKey("platform"))
                {
                    // Removing the existing platform key first means a repeated login replaces the
                    // header value instead of adding the key a second time.
                    UseJsonData.LoginHeader.Remove("platform");
                }
                UseJsonData.LoginHeader.Add("platform", channelLogin.content.platform);
                break;
        }
        // JsonMapper serializes the public fields of login, including the nested content object.
        string contenStr = JsonMapper.ToJson(login);
        return Encoding.UTF8.GetBytes(contenStr);
    }

    /// <summary>
    /// signatures is set for every channel; a channel with no case returns content with only that
    /// field set. Some JSON keys map to differently named fields: Oppo's ssoid goes into fileId,
    /// UC's token into sid, and Nubiya's gameId and sessionId into game_id and session_id.
    /// </summary>
    public static ChannelContent CheckChannelContent(ChannelType channelType, JsonData contentData)
    {
        ChannelContent content = new ChannelContent();
        content.signatures = PayControl.Instance.GetSignAtures();
        switch (channelType)
        {
            case ChannelType.Huawei:
            case ChannelType.HuaweiAd:
            case ChannelType.YJHuawei: 
                {
                    content.ts = contentData["ts"].ToString();
                    content.playerId = contentData["playerId"].ToString();
                    content.playerLevel = contentData["playerLevel"].ToString();
                    content.playerSSign = contentData["playerSSign"].ToString();
                }
                break;
            case ChannelType.Oppo:
                {
                    content.token = contentData["token"].ToString();
                    content.fileId = contentData["ssoid"].ToString();
                }
                break;
            case ChannelType.Vivo:
            case ChannelType.VivoAd:
                {
                    content.authtoken = contentData["authtoken"].ToString();
                    // For Vivo channels, from is a fixed string and is not read from contentData.
                    content.from = "xchd";
                }
                break;
            case ChannelType.Meizu:
                {
                    content.uid = contentData["uid"].ToString();
                    content.session_id = contentData["session_id"].ToString();
                }
                break;
            case ChannelType.UC:
                {
                    content.sid = contentData["token"].ToString();
                }
                break;
            case ChannelType.Dangle:
                {
                    content.umid = contentData["umid"].ToString();
                    content.token = contentData["token"].ToString();
                }
                break;
            case ChannelType.ChannelCt:
            case ChannelType.Ztezx:
                {
                    content.code = contentData["code"].ToString();
                }
                break;
            case ChannelType.Mi:
                {
                    content.uid = contentData["uid"].ToString();
                    content.session = contentData["session"].ToString();
                }
                break;
            case ChannelType.TencentYybao:
                {
                    content.channel = 80011049;
                    content.openid = contentData["openid"].ToString();
                    content.paykey = contentData["paykey"].ToString();
                    content.openkey = contentData["openkey"].ToString();
                    content.platform = contentData["platform"].ToString();
                    content.pf = contentData["pf"].ToString();
                    content.pfkey = contentData["pfkey"].ToString();
                }
                break;
            case ChannelType.Samsung:
                {
                    content.token = contentData["token"].ToString();
                }
                break;
            case ChannelType.TT:
                {
                    content.sid = contentData["sid"].ToString();
                    content.uid = contentData["uid"].ToString();
                }
                break;
            case ChannelType.Nubiya:
                {
                    content.game_id = contentData["gameId"].ToString();
                    content.uid = contentData["uid"].ToString();
                    content.session_id = contentData["sessionId"].ToString();
                }
                break;
            case ChannelType.Baidu:
                {
                    content.uid = contentData["uid"].ToString();
                    content.AccessToken = contentData["AccessToken"].ToString();
                }
                break;
            case ChannelType.Qihu360:
                {
                    content.access_token = contentData["access_token"].ToString();
                }
                break;
            case ChannelType.QK:
            case ChannelType.QKiOS:
            case ChannelType.GuardQk:
                {
                    content.token = contentData["token"].ToString();
                    content.uid = contentData["uid"].ToString();
                    content.channel_code = contentData["channel_code"].ToString();
                }
                break;
            case ChannelType.YiJie:
                {
                    content.sdk = contentData["sdk"].ToString();
                    content.app = contentData["app"].ToString();
                    content.uin = contentData["uin"].ToString();
                    content.sess = contentData["sess"].ToString();
                }
                break;
            //导入SDK 3K棋牌 和疯狂棋牌
            case ChannelType.CarzyQiPa:
            case ChannelType.ThreeKQipa:
            case ChannelType.ThreeKQipaiOS:
                {
                    content.super_user_id = contentData["super_user_id"].ToString();
                    content.token = contentData["token"].ToString();
                }
                break;
        }
        return content;
    }

    /// <summary>
    /// For each listed channel, any code other than "613" shows a retry tip; for example, "500" on
    /// Oppo shows the tip, while "613" does not. Channels not listed, such as iOS, get no tip.
    /// Every call that gets past the switch logs the channel and code.
    /// </summary>
    public static void CheckLoginErrorTip(string code)
    {
        switch (ServerData.channelType)
        {
            case ChannelType.Samsung:
            case ChannelType.UC:
            case ChannelType.Qihu360:
            case ChannelType.TencentYybao:
            case ChannelType.TT:
            case ChannelType.QK:
            case ChannelType.CarzyQiPa:
            case ChannelType.ThreeKQipa:
            case ChannelType.Huawei:
            case ChannelType.HuaweiAd:
            case ChannelType.Vivo:
            case ChannelType.VivoAd:
            case ChannelType.QKiOS:
            case ChannelType.YiJie:
            case ChannelType.YJHuawei:
            case ChannelType.GuardQk:
            case ChannelType.ThreeKQipaiOS:
            case ChannelType.Oppo:
            case ChannelType.Dangle:
            case ChannelType.Mi:
            case ChannelType.Baidu:
            case ChannelType.Nubiya:
            case ChannelType.Meizu:
                {
                    if (!code.Equals(613.ToString()))
                    {
                        TipControl.Instance.Tip_Login("登录账号失败,请重试");
                    }
                }
                break;
        }

        UnityEngine.Debug.LogError("Channel Id : " + ServerData.channelType + "  CheckLogin Code :" + code);
    }

    /// <summary>
    /// Does nothing until the player's data has finished loading. The first group of channels
    /// reports at once with no server time, QK reports at once with createRole, QKiOS does nothing,
    /// and UC, GuardQk and the four SDK channels at the end wait for the server time.
    /// </summary>
    public static void SendPlayerInfo(bool createRole = false, bool enterGame = false, bool exit = false)
    {
        if (DataManager.Instance.PlayerData.FinishLoadData)
        {
            switch (ServerData.channelType)
            {
                case ChannelType.TT:
                case ChannelType.Huawei:
                case ChannelType.HuaweiAd:
                case ChannelType.Qihu360:
				case ChannelType.YJHuawei:
                case ChannelType.Oppo:
                case ChannelType.Dangle:
                    GetPlayerInfo();
                    break;
                case ChannelType.QK:
                    // QK sends without a server time, so roleCTime is 0 in its report.
                    PayControl.jaro.Call("savePlayerInfo", SetPlayerInFo(DataManager.Instance.PlayerData).ToJson(), createRole);
                    break;
                case ChannelType.UC:
                case ChannelType.GuardQk:
                    // isCreatRole must be set before the server time request, because the callback
                    // reads it.
                    isCreatRole = createRole;
                    GetPlayerInfoHaveTime();
                    break;
                case ChannelType.QKiOS:
                    break;
                case ChannelType.CarzyQiPa:
                case ChannelType.ThreeKQipa:
                case ChannelType.YiJie:
                case ChannelType.ThreeKQipaiOS:
                    // The flags are checked in order. Both createRole and enterGame give
                    // createrole. enterGame alone gives enterServer for YiJie and enterserver for
                    // the other three. exit sets gameexit only for YiJie. Every other combination,
                    // including createRole alone, gives levelup. Because enterGame is checked
                    // first, enterGame with exit reports entry, not exit.
                    if (createRole && enterGame)
                    {
                        CurrentSendStatus = SendStatus.createrole;
                    }
                    else if (!createRole && enterGame)
                    {
                        CurrentSendStatus = (ServerData.channelType == ChannelType.YiJie) ? SendStatus.enterServer : SendStatus.enterserver;
                    }
                    else if (exit)
                    {
                        if (ServerData.channelType == ChannelType.YiJie)
                        {
                            CurrentSendStatus = SendStatus.gameexit;
                        }
                    }
                    else
                    {
                        CurrentSendStatus = SendStatus.levelup;
                    }
                    GetPlayerInfoHaveTime();
                    break;
            }
        }
    }

    /// <summary>
    /// SetPlayerInFo is called without a server time here, so roleCTime is 0 for these channels.
    /// </summary>
    static void GetPlayerInfo()
    {
        PayControl.jaro.Call("savePlayerInfo", SetPlayerInFo(DataManager.Instance.PlayerData).ToJson());
    }

    /// <summary>
    /// Only starts the server time request; the report itself is sent from OnServerTimeBack.
    /// </summary>
    public static void GetPlayerInfoHaveTime()
    {
        GetServerTime();
    }

    /// <summary>
    /// Each channel fills a different subset of PlayerInfo; Huawei channels, for example, set no
    /// roleId. zoneName is the server id followed by 服, so server "12" gives "12服". The info goes
    /// through a JSON string and is parsed back so that the caller gets a JsonData.
    /// </summary>
    public static JsonData SetPlayerInFo(PlayerServerData playerData, long serverTime = 0)
    {
        PlayerInfo playerInfo = new PlayerInfo();
        switch (ServerData.channelType)
        {
            case ChannelType.Huawei:
            case ChannelType.HuaweiAd:
            case ChannelType.YJHuawei:
                {
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.roleLevelText = playerData.GetPlayerLevelText(playerData.PlayerLevel);
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.guildName = playerData.GuilDName;
                }
                break;
            case ChannelType.UC:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.roleCTime = serverTime;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                }
                break;
            case ChannelType.Oppo:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    playerInfo.chapterId = playerData.PlayerLevelId.ToString();
                    // combatPower is derived as ten times the player level, so level 35 gives 350.
                    playerInfo.combatPower = playerData.PlayerLevel * 10;
                }
                break;
            case ChannelType.Dangle:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    playerInfo.roleCTime = serverTime;
                }
                break;
            case ChannelType.TT:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    playerInfo.combatPower = playerData.PlayerLevel * 10;
                    playerInfo.guildName = playerData.GuilDName;
                }
                break;
            case ChannelType.Qihu360:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    playerInfo.combatPower = playerData.PlayerLevel * 10;
                    playerInfo.guildName = playerData.GuilDName;
                    // diamon and coin take the inventory amounts for token ids 9002 and 9001.
                    playerInfo.diamon = InventoryManager.Instance.GetTokenAmount(9002);
                    playerInfo.coin = InventoryManager.Instance.GetTokenAmount(9001);
                }
                break;
            case ChannelType.QK:
            case ChannelType.QKiOS:
            case ChannelType.GuardQk:
                {
                    playerInfo.roleCTime = serverTime;
                    playerInfo.roleLevelText = playerData.GetPlayerLevelText(playerData.PlayerLevel);
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    playerInfo.combatPower = playerData.PlayerLevel * 10;
                    playerInfo.guildName = playerData.GuilDName;
                    playerInfo.diamon = InventoryManager.Instance.GetTokenAmount(9002);
                    playerInfo.coin = InventoryManager.Instance.GetTokenAmount(9001);
                }
                break;
            case ChannelType.YiJie:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    // YiJie sends the token 9002 amount as the balance, converted to text.
                    playerInfo.balance = InventoryManager.Instance.GetTokenAmount(9002).ToString();
                    // An empty or null guild name is replaced with fixed text for YiJie.
                    playerInfo.guildName=string.IsNullOrEmpty(playerData.GuilDName) ? "无帮派" : playerData.GuilDName;
                    playerInfo.roleCTime = serverTime;
                    playerInfo.combatPower = playerData.PlayerLevel * 10;
                }
                break;
            case ChannelType.CarzyQiPa:
            case ChannelType.ThreeKQipa:
            case ChannelType.ThreeKQipaiOS:
                {
                    playerInfo.roleId = ServerData.gameUseID.ToString();
                    playerInfo.roleName = playerData.PlayerName;
                    playerInfo.roleLevel = playerData.PlayerLevel;
                    playerInfo.zoneId = ServerData.CurrentServerID;
                    playerInfo.zoneName = string.Format("{0}服", ServerData.CurrentServerID);
                    playerInfo.roleCTime = serverTime;
                }
                break;
        }
        string contenStr = JsonMapper.ToJson(playerInfo);
        return JsonMapper.ToObject(contenStr);
    } 

    static void GetServerTime()
    {
        // OnServerTimeBack receives the result code and data.
        ConnectServer.Instance.GetServerTime(OnServerTimeBack);
    }

    /// <summary>
    /// A non-zero code is logged and nothing is sent. Null or empty data also sends nothing.
    /// Element 0 must be integer text for long.Parse.
    /// </summary>
    static void OnServerTimeBack(int code, JsonData jsonData)
    {
        if (code != 0)
        {
            UnityEngine.Debug.LogError(" OnServerTimeBack Error: " + code);
            return;
        }
        if (jsonData != null && jsonData.Count > 0)
        {
            CurrentServerTime = long.Parse(jsonData[0].ToString());
            // The parsed time is stored for every channel, but only the listed channels send a
            // report; QKiOS and unlisted channels send nothing.
            switch (ServerData.channelType)
            {
                case ChannelType.QKiOS:
                    break;
                case ChannelType.UC:
                case ChannelType.GuardQk:
                    // UC and GuardQk pass the createRole flag that SendPlayerInfo saved.
                    PayControl.jaro.Call("savePlayerInfo", SetPlayerInFo(DataManager.Instance.PlayerData, CurrentServerTime).ToJson(), isCreatRole);
                    break;
                case ChannelType.CarzyQiPa:
                case ChannelType.ThreeKQipa:
                case ChannelType.YiJie:
                case ChannelType.ThreeKQipaiOS:
                    // These channels receive the status as its enum name, for example "levelup" or
                    // "gameexit".
                    PayControl.jaro.Call("savePlayerInfo", SetPlayerInFo(DataManager.Instance.PlayerData, CurrentServerTime).ToJson(), CurrentSendStatus.ToString());
                    break;
            }
        }
    }

    public static void ShowChannelExit()
    {
        // Calls the SDK exit method regardless of channel.
        PayControl.jaro.Call("exit");
    }

    /// <summary>
    /// Returns true only for the channels in the first group. The second group and any channel not
    /// named, such as TencentYybao, QKiOS or ThreeKQipaiOS, return false.
    /// </summary>
    public static bool IsNeedChannelExit()
    {
        switch (ServerData.channelType)
        {
            case ChannelType.Samsung:
            case ChannelType.UC:
            case ChannelType.Qihu360:
            case ChannelType.TT:
            case ChannelType.QK:
            case ChannelType.CarzyQiPa:
            case ChannelType.ThreeKQipa:
            case ChannelType.Vivo:
            case ChannelType.VivoAd:
            case ChannelType.YiJie:
            case ChannelType.GuardQk:
            case ChannelType.Oppo:
            case ChannelType.Dangle:
            case ChannelType.Mi:
            case ChannelType.Baidu:
            case ChannelType.Meizu:
                return true;
            case ChannelType.None:
            case ChannelType.Other1:
            case ChannelType.Huawei:
            case ChannelType.HuaweiAd:
            case ChannelType.ChannelCt:
            case ChannelType.iOS:
            case ChannelType.YJHuawei:
            case ChannelType.GuardAliWx:
            case ChannelType.Ztezx:
            case ChannelType.Preloaded:
            case ChannelType.Nubiya:
                return false;
        }
        return false;
    }

    /// <summary>
    /// Works the other way round from IsNeedChannelExit: only the listed non-SDK channels return
    /// false, and every other channel, including ones not named here, returns true.
    /// </summary>
    public static bool IsChannelAccount()
    {
        switch (ServerData.channelType)
        {
            case ChannelType.None:
            case ChannelType.Other1:
            case ChannelType.ChannelCt:
            case ChannelType.iOS:
            case ChannelType.GuardAliWx:
            case ChannelType.Ztezx:
            case ChannelType.Preloaded:
                return false;
        }
        return true;
    }

    public static void CheckCanEnterServer()
    {
        // The server name is the real current server id followed by 服, the same format as
        // zoneName.
        string serverId = UseJsonData.Instance._ServerContext.GetRealCurrnetId().ToString();
        string serverName = string.Format("{0}服", serverId);
        // Only CarzyQiPa and ThreeKQipa ask the SDK through PayControl before logging in; every
        // other channel, including ThreeKQipaiOS, logs in directly.
        if (ServerData.channelType == ChannelType.CarzyQiPa || ServerData.channelType == ChannelType.ThreeKQipa)
        {
            PayControl.Instance.CheckCanEnterServer(serverName, serverId);
        }
        else
        {
            UseJsonData.Instance.LoginServer();
        }
    }

    public static void GetCanEnterServer(string value)
    {
        // A null or empty value, or "1", allows entry and starts the login. Any other value, such
        // as "0", sets CanEnterServer to false and does not log in.
        CanEnterServer = string.IsNullOrEmpty(value) || value.Equals("1");
        if (CanEnterServer)
        {
            UseJsonData.Instance.LoginServer();
        }
    }
}
