/*
 * Exercises the reborn screen, its exp balls and the reborn reward form against the server after
 * login, and the server's own checks on reborn commits and item use. Tests seed Server.Player
 * before Show. Show logs in, opens UIReBornForm and steps once so the reply fills the screen.
 * Clicks are sent as GameObjects named after buttons, each followed by a step. Results come from
 * the form's fields, DataManager's player data and the inventory, and from counting request names
 * or tips in Output.
 */
using System;
using System.Text.RegularExpressions;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.PopUp.Artifact;
using Assets.Scripts.UI.PopUp.Reborn;
using Assets.Scripts.UI.RedDotTip;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RebornTests : ServerTest
{
    private PlayerServerData Player => DataManager.Instance.PlayerData;

    private UIReBornForm Show()
    {
        Login();
        UIManager.Instance.ShowForm(UIFormId.UIReBornForm);
        Engine.Step();
        return (UIReBornForm)UIManager.Instance.GetForm(UIFormId.UIReBornForm);
    }

    private static void Click(UIReBornForm form, string button)
    {
        form.OnClick(new GameObject(button));
        Engine.Step();
    }

    private static GetExpByRebornBall Ball(UIReBornForm form, bool super)
    {
        // Both balls live on the exp panel; super picks the super ball's item, otherwise the
        // normal one.
        return Get<GetExpByRebornBall>(Get<GetRebornExpPanel>(form, "_expPanel"), super ? "_rebornSuperBallItem" : "_rebornBallItem");
    }

    private static string Text(object owner, string field) => Get<Text>(owner, field).text;

    private static JsonData Json(string text) => JsonMapper.ToObject(text);

    /// <summary>
    /// The text is escaped so brackets and '!' in tips match literally; the count covers everything
    /// in Output so far.
    /// </summary>
    private int Count(string text) => Regex.Matches(Output.ToString(), Regex.Escape(text)).Count;

    [Fact]
    public void RebornScreenShowsTasksAttributesAndExp()
    {
        Server.Player["rebornExp"] = 2500;
        Server.Player["rebornTasks"]["1"] = 20;
        UIReBornForm form = Show();
        Assert.Equal("0", form.CurrentLevel.text);
        Assert.Equal("击杀怪物50只", form.Conditions[0].Content.text);
        Assert.Equal("<color=#FF3B3B>20</color>/50", form.Conditions[0].Progress.text);
        Assert.False(form.Conditions[0].Done.activeSelf);
        Assert.True(form.Conditions[2].Done.activeSelf);
        Assert.Equal("攻击:100\n防御:50\n生命:1000\n暴击:0\n闪避:0", form.AttributeAgo.text);
        Assert.StartsWith("攻击:300", form.AttributeAfter.text);
        // 2500 of a 10000 cap, shown as 1万, gives a fill of 2500 / 10000 = 0.25.
        Assert.Equal(0.25f, Get<Image>(form, "_rebornExpBall").fillAmount);
        Assert.Equal("<color=#FF3B3B>2500</color>/1万", Text(form, "_rebornExpNum"));
    }

    [Fact]
    public void BallsRaiseExpByWhatWasPaidAndCountsDrop()
    {
        UIReBornForm form = Show();
        Click(form, "GetExp");
        Ball(form, false).OnClick();
        Engine.Step();
        // All five balls held are used at 1000 each, reaching 5000 exp; the clamped test below
        // shows the same rate with 2 balls giving 2000.
        Assert.Equal(5000f, form.CurrentExp);
        Assert.Equal(0, InventoryManager.Instance.GetConsumableItem(31).CurrentAmount);
        Assert.Equal(5, Player.RebornBallCount);
        Assert.Equal("5000", Server.Player["rebornExp"].ToString());
        // Remaining uses are 10 - 5 = 5, against the daily limit of 10 that the limit tip names.
        Assert.Equal("今日剩余次数:5", Text(Ball(form, false), "_useTip"));
        // Cost reads owned/used: 2 super balls owned, 1 to use.
        Assert.Equal("<color=#3BE43B>2</color>/1", Text(Ball(form, true), "_cost"));
        Ball(form, true).OnClick();
        Engine.Step();
        Assert.Equal(10000f, form.CurrentExp);
        Assert.Equal(1, Player.RebornSuperBallCount);
        Ball(form, true).OnClick();
        // At 10000 of 10000 this click is refused without any step, so the exp-full tip comes from
        // the client.
        Assert.Contains("[Tip!] 转生经验已满", Output.ToString());
    }

    [Fact]
    public void RewardScreenShowsTheNextLevelsCapsAndRewards()
    {
        UIReBornForm form = Show();
        form.OnClick(new GameObject("Reward"));
        var reward = (UIRebornRewardForm)UIManager.Instance.GetShowForm(UIFormId.UIRebornRewardForm);
        Assert.Equal("1转开启：强化上限40级，升星上限4星，宝石上限5级，翅膀上限4阶", reward.RebornContent.text);
        Assert.Equal("转生丹 x5", reward.RewardListBar.transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void ConfirmRebornsToStageOneAndRefetches()
    {
        Server.Player["rebornExp"] = 12000;
        UIReBornForm form = Show();
        Click(form, "Reborn");
        Assert.True(form.RebornSurePanel.activeSelf);
        Click(form, "Confirm");
        Engine.Step();
        // 12000 exp passes the 10000 cap. After the commit, stage 1 begins at player level 10001
        // with exp 0, and the first task's target rises from 50 to 80.
        Assert.Equal((1, 10001, 1, 0L), (Player.ReincarnationLevel, Player.PlayerLevel, Player.PlayerLevelId, Player.PlayerExp));
        Assert.Equal("1", form.CurrentLevel.text);
        Assert.Equal("<color=#FF3B3B>0</color>/80", form.Conditions[0].Progress.text);
        Assert.Equal(0f, form.CurrentExp);
        Assert.Equal(10, InventoryManager.Instance.GetConsumableItem(31).CurrentAmount);
        Assert.True(MonoBehaviourSingleton<RedTipControl>.Instance.IsServerRedDotDirty(RedDotType.Reborn));
        Assert.Contains("[Particle] RebornSuccess", Output.ToString());
    }

    [Fact]
    public void ConfirmWaitsWhileAFightIsPending()
    {
        Server.Player["rebornExp"] = 12000;
        UIReBornForm form = Show();
        // With a fight request pending, Confirm does nothing: no rebornCommit request is logged
        // and the level stays 0.
        GameManager.Instance.RequestFight();
        Click(form, "Confirm");
        Assert.Equal(0, Count("rebornCommit"));
        Assert.Equal(0, Player.ReincarnationLevel);
    }

    [Fact]
    public void RebornAndRewardTipWhatIsMissing()
    {
        Server.Player["rebornTasks"]["2"] = 9;
        UIReBornForm form = Show();
        Click(form, "Reborn");
        Assert.Contains("[Tip!] 转生任务尚未完成", Output.ToString());
        Server.Player["rebornTasks"]["2"] = 10;
        // The task change is made only on the server, so the screen must refetch through
        // ConnnectToServer before the next click sees it.
        form.ConnnectToServer();
        Engine.Step();
        Click(form, "Reborn");
        Assert.Contains("[Tip!] 转生经验不足", Output.ToString());
        Assert.False(form.RebornSurePanel.activeSelf);
        Player.SetReincarnationLevel(3);
        form.ConnnectToServer();
        Engine.Step();
        Click(form, "Reborn");
        Click(form, "Reward");
        // Once the top level is set, both the Reborn and the Reward buttons give the top-level
        // tip, hence a count of 2.
        Assert.Equal(2, Count("[Tip!] 已达到最高转生等级"));
    }

    [Fact]
    public void ANewServerDayRefetchesTheScreen()
    {
        Show();
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        DataManager.Instance.SetServerTime(now);
        Engine.Step();
        Assert.Equal(1, Count("rebornConditions"));
        // Moving server time forward one day, 86400 seconds, triggers one more rebornConditions
        // request.
        DataManager.Instance.SetServerTime(now + 86400);
        Engine.Step();
        Assert.Equal(2, Count("rebornConditions"));
    }

    [Fact]
    public void BallCostIsClampedToOwnedAndTodaysUsesWithVipUses()
    {
        Server.Player["vip"] = 3;
        // This is today's day number as the server counts it: whole days since the epoch with an
        // eight-hour offset. Matching it keeps the seeded counts instead of having them reset.
        Server.Player["ballsDay"] = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 8 * 3600) / 86400;
        Server.Player["balls"] = Json("[8, 0]");
        UIReBornForm form = Show();
        Click(form, "GetExp");
        // Five balls are owned but only 10 - 8 = 2 uses are left today, so the cost is clamped to
        // 2.
        Assert.Equal("<color=#3BE43B>5</color>/2", Text(Ball(form, false), "_cost"));
        Assert.Equal("今日剩余次数:2", Text(Ball(form, false), "_useTip"));
        // At VIP 3 the super ball allows 4 uses, one more than the 3 a VIP 0 player gets below.
        Assert.Equal("今日剩余次数:4", Text(Ball(form, true), "_useTip"));
        Ball(form, false).OnClick();
        Engine.Step();
        // Two balls give 2000 exp and leave 5 - 2 = 3.
        Assert.Equal(2000f, form.CurrentExp);
        Assert.Equal(3, InventoryManager.Instance.GetConsumableItem(31).CurrentAmount);
    }

    [Fact]
    public void AVip0PlayerHasTheBaseSuperBallUses()
    {
        Server.Player["vip"] = 0;
        UIReBornForm form = Show();
        Click(form, "GetExp");
        Assert.Equal("今日剩余次数:3", Text(Ball(form, true), "_useTip"));
    }

    [Fact]
    public void NoBallsOpensTheObtainForm()
    {
        // With item 35 zeroed on the server, the super ball click opens the obtain form and sends
        // no useItem request.
        Server.Player["items"]["35"] = 0;
        UIReBornForm form = Show();
        Click(form, "GetExp");
        Ball(form, true).OnClick();
        Assert.NotNull(UIManager.Instance.GetShowForm(UIFormId.UIItemObtainForm));
        Assert.Equal(0, Count("useItem"));
    }

    [Fact]
    public void BallsPastTodaysLimitTipOrSendBelowTopVipToPay()
    {
        Server.Player["ballsDay"] = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 8 * 3600) / 86400;
        Server.Player["balls"] = Json("[10, 3]");
        UIReBornForm form = Show();
        Click(form, "GetExp");
        Ball(form, false).OnClick();
        Assert.Contains("[Tip!] 转生丹每日最多使用10次", Output.ToString());
        Ball(form, true).OnClick();
        Assert.Contains("[Tip] 提升VIP等级可增加超级转生丹使用次数", Output.ToString());
        // Below the top VIP the super ball asks for UIPayForm; this UIManager has no such form, so
        // only the log line shows the request.
        Assert.Contains("UIManager has no form for UIPayForm", Output.ToString());
        Player.PlayerVip = 8;
        // At VIP 8 with 6 uses already, the limit tip is given instead of the pay request, and no
        // useItem request is sent in any of these cases.
        Player.RebornSuperBallCount = 6;
        Click(form, "GetExp");
        Ball(form, true).OnClick();
        Assert.Contains("[Tip!] 超级转生丹每日最多使用6次", Output.ToString());
        Assert.Equal(0, Count("useItem"));
    }

    [Fact]
    public void ServerLimitReplyTipsAndRefetches()
    {
        UIReBornForm form = Show();
        Click(form, "GetExp");
        // The server's counts change after the screen loaded, so the client still allows the use
        // and the server's refusal drives the tip.
        Server.Player["balls"] = Json("[0, 3]");
        Ball(form, true).OnClick();
        Engine.Step();
        // Two steps are taken: one for the refused use, one for the refetch that brings the count
        // of 3 and zero uses left.
        Engine.Step();
        Assert.Contains("[Tip!] 超级转生丹每日最多使用3次", Output.ToString());
        Assert.Equal(3, Player.RebornSuperBallCount);
        Assert.Equal("今日剩余次数:0", Text(Ball(form, true), "_useTip"));
        Assert.Equal(0f, form.CurrentExp);
    }

    [Fact]
    public void ServerRefusesCommitWithoutTasksExpOrNextLevelAndUnusableOrMissingItems()
    {
        Login();
        var codes = new System.Collections.Generic.List<int>();
        Action<int, JsonData> back = (code, data) => codes.Add(code);
        Server.Player["rebornTasks"]["1"] = 0;
        ConnectServer.Instance.RebornCommit(back);
        Engine.Step();
        Server.Player["rebornTasks"]["1"] = 50;
        ConnectServer.Instance.RebornCommit(back);
        Engine.Step();
        Server.Player["reincarnation"] = 3;
        ConnectServer.Instance.RebornCommit(back);
        ConnectServer.Instance.GetBagUseItem(1, 1, back);
        ConnectServer.Instance.GetBagUseItem(31, 6, back);
        Engine.Step();
        // Reply codes are collected in call order, one per request.
        Assert.Equal(new[] { 1304, 1305, 1306, 1300, 1303 }, codes);
        // Refusals change nothing: the level set directly stays 3 and the item count stays 5.
        Assert.Equal(3, (int)Server.Player["reincarnation"]);
        Assert.Equal(5, (int)Server.Player["items"]["31"]);
    }

    [Fact]
    public void ServerStartsBallCountsAfreshOnANewDay()
    {
        // Yesterday's day number, so the server resets both counts to 0 at login.
        Server.Player["ballsDay"] = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 8 * 3600) / 86400 - 1;
        Server.Player["balls"] = Json("[10, 3]");
        Show();
        Assert.Equal((0, 0), (Player.RebornBallCount, Player.RebornSuperBallCount));
    }
}
