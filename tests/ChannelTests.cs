using System.Text;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using LitJson;
using UnityEngine;
using Xunit;

public class ChannelTests : ServerTest
{
    public ChannelTests()
    {
        // This channel state is static and would carry over between tests in the process, so it is
        // reset here. GameTest's constructor has already reset the engine by this point.
        ChannelControl.channelLogin = null;
        ChannelControl.CurrentSendStatus = ChannelControl.SendStatus.enterServer;
        ServerData.channelType = ChannelType.Oppo;
    }

    [Fact]
    public void LoginBodyCarriesTheChannelFieldsAndSignatures()
    {
        // The SDK answer for Oppo is turned into a login body. The test expects channel 5, token
        // t1 inside content, and the same login kept in ChannelControl.channelLogin.
        byte[] body = ChannelControl.ChannelContentBytes(ChannelType.Oppo, JsonMapper.ToObject("{\"token\":\"t1\",\"ssoid\":\"42\"}"));
        JsonData sent = JsonMapper.ToObject(Encoding.UTF8.GetString(body));
        Assert.Equal(5, (int)sent["channel"]);
        Assert.Equal("t1", sent["content"]["token"].ToString());
        // The SDK's ssoid is sent under the name fileId.
        Assert.Equal("42", sent["content"]["fileId"].ToString());
        Assert.Equal("t1", ChannelControl.channelLogin.content.token);
        // Building the body also asks the SDK for signatures, which shows up as a printed call.
        Assert.Contains("[SDK] getSignatures()", Output.ToString());
    }

    [Fact]
    public void TencentPlatformGoesIntoTheLoginHeaderOnEveryLogin()
    {
        ServerData.channelType = ChannelType.TencentYybao;
        JsonData sdk = JsonMapper.ToObject("{\"openid\":\"o\",\"paykey\":\"p\",\"openkey\":\"k\",\"platform\":\"qq\",\"pf\":\"f\",\"pfkey\":\"fk\"}");
        ChannelControl.ChannelContentBytes(ChannelType.TencentYybao, sdk);
        sdk["platform"] = "wx";
        // The second login changes platform to wx, so the header must follow the latest login and
        // not the first one.
        ChannelControl.ChannelContentBytes(ChannelType.TencentYybao, sdk);
        Assert.Equal("wx", UseJsonData.LoginHeader["platform"]);
        Assert.Equal(80011049, ChannelControl.channelLogin.content.channel);
    }

    [Fact]
    public void LoginErrorTipShowsForListedChannelsUnless613()
    {
        // For Oppo, code 500 shows the tip and 613 does not. Channel None with 500 only logs its
        // code line, so exactly one tip text is expected in the log.
        ChannelControl.CheckLoginErrorTip("500");
        ChannelControl.CheckLoginErrorTip("613");
        ServerData.channelType = ChannelType.None;
        ChannelControl.CheckLoginErrorTip("500");
        string log = Output.ToString();
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "登录账号失败"));
        Assert.Contains("Channel Id : None  CheckLogin Code :500", log);
    }

    [Fact]
    public void EnteringTheServerLogsInAndFillsThePlayer()
    {
        ChannelControl.ChannelContentBytes(ChannelType.Oppo, JsonMapper.ToObject("{\"token\":\"t1\",\"ssoid\":\"42\"}"));
        // The test expects the login reply from the test server to be handled within one Step.
        ChannelControl.CheckCanEnterServer();
        Engine.Step();
        PlayerServerData player = DataManager.Instance.PlayerData;
        Assert.True(player.FinishLoadData);
        // These are the player values the test server answers with; token 9002's amount is checked
        // separately through InventoryManager.
        Assert.Equal(("Hero", 35, 3, 2, 1200L, 0), (player.PlayerName, player.PlayerLevel, player.PlayerLevelId, player.PlayerVip, player.PlayerExp, player.ReincarnationLevel));
        Assert.Equal((10001L, "1"), (ServerData.gameUseID, ServerData.CurrentServerID));
        Assert.Equal(300UL, InventoryManager.Instance.GetTokenAmount(9002));
        Assert.Equal("token-10001-5", UseJsonData.LoginHeader["token"]);
    }

    [Fact]
    public void QipaiChannelsWaitForTheSdkBeforeLoggingIn()
    {
        ServerData.channelType = ChannelType.CarzyQiPa;
        // For this channel, entering the server first asks the SDK with the server's name and id.
        // No login happens until the SDK answers.
        ChannelControl.CheckCanEnterServer();
        Engine.Step();
        Assert.Contains("[SDK] checkCanEnterServer(\"1服\", \"1\")", Output.ToString());
        // An answer of "0" keeps the player unloaded, and only "1" lets the login go on.
        ChannelControl.GetCanEnterServer("0");
        Engine.Step();
        Assert.False(DataManager.Instance.PlayerData.FinishLoadData);
        ChannelControl.GetCanEnterServer("1");
        Engine.Step();
        Assert.True(DataManager.Instance.PlayerData.FinishLoadData);
    }

    [Fact]
    public void AFailedLoginLeavesThePlayerUnloaded()
    {
        // With the server stopped, the login request fails and the player data stays unloaded.
        Server.Stop();
        Login();
        Assert.False(DataManager.Instance.PlayerData.FinishLoadData);
        Assert.Contains("Login failed", Output.ToString());
    }

    [Fact]
    public void ReportsGoToTheSdkPerChannelGroup()
    {
        // Before login there is no player to report, so no savePlayerInfo call is printed.
        ChannelControl.SendPlayerInfo();
        Assert.DoesNotContain("savePlayerInfo", Output.ToString());
        Login();
        ChannelControl.SendPlayerInfo();
        Assert.Contains("\"roleName\":\"Hero\",\"roleLevel\":35", Output.ToString());
        Assert.Contains("\"chapterId\":\"3\",\"combatPower\":350", Output.ToString());
        ServerData.channelType = ChannelType.UC;
        // The UC report is not printed until a Step has run. It then carries roleCTime equal to
        // ChannelControl.CurrentServerTime, so it waits for the server time first.
        ChannelControl.SendPlayerInfo(true);
        Assert.DoesNotContain(", true)", Output.ToString());
        Engine.Step();
        Assert.Contains("\"roleCTime\":" + ChannelControl.CurrentServerTime, Output.ToString());
        Assert.Contains(", true)", Output.ToString());
    }

    [Fact]
    public void QipaiAndYiJieStatusFollowTheFlags()
    {
        Login();
        ServerData.channelType = ChannelType.YiJie;
        // YiJie maps createRole to createrole, enterGame to enterServer, exit to gameexit, and no
        // flag to levelup. ThreeKQipa reports enterserver for both enterGame and exit.
        Assert.Equal("createrole", Report(true, true, false));
        Assert.Equal("enterServer", Report(false, true, false));
        Assert.Equal("gameexit", Report(false, false, true));
        Assert.Equal("levelup", Report(false, false, false));
        ServerData.channelType = ChannelType.ThreeKQipa;
        Assert.Equal("enterserver", Report(false, true, false));
        Assert.Equal("enterserver", Report(false, false, true));
    }

    /// <summary>
    /// Clears the captured output, sends one report and steps a frame so any delayed report is
    /// printed. It then returns the last quoted string before the final closing quote and
    /// parenthesis.
    /// </summary>
    private string Report(bool createRole, bool enterGame, bool exit)
    {
        Output.GetStringBuilder().Clear();
        ChannelControl.SendPlayerInfo(createRole, enterGame, exit);
        Engine.Step();
        string log = Output.ToString();
        int end = log.LastIndexOf("\")");
        // For a log ending in , "levelup"), end points at the quote before the parenthesis. The
        // previous quote opens the string, so the substring between them is levelup.
        return log.Substring(log.LastIndexOf('"', end - 1) + 1, end - log.LastIndexOf('"', end - 1) - 1);
    }

    [Fact]
    public void AFailedServerTimeDropsTheReport()
    {
        Login();
        ServerData.channelType = ChannelType.GuardQk;
        // GuardQk reports wait on the server time, so with the server stopped the report is
        // dropped and the time error -1 is logged instead.
        Server.Stop();
        ChannelControl.SendPlayerInfo();
        Engine.Step();
        Assert.DoesNotContain("savePlayerInfo", Output.ToString());
        Assert.Contains("OnServerTimeBack Error: -1", Output.ToString());
    }

    [Fact]
    public void ExitAndAccountRulesFollowTheChannel()
    {
        // Oppo needs both the channel exit and a channel account. Preloaded needs neither, and
        // QKiOS has a channel account but no channel exit.
        Assert.True(ChannelControl.IsNeedChannelExit());
        Assert.True(ChannelControl.IsChannelAccount());
        ChannelControl.ShowChannelExit();
        Assert.Contains("[SDK] exit()", Output.ToString());
        ServerData.channelType = ChannelType.Preloaded;
        Assert.False(ChannelControl.IsNeedChannelExit());
        Assert.False(ChannelControl.IsChannelAccount());
        ServerData.channelType = ChannelType.QKiOS;
        Assert.False(ChannelControl.IsNeedChannelExit());
        Assert.True(ChannelControl.IsChannelAccount());
    }
}
