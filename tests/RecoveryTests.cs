/*
 * Tests the resource recovery screen, its confirm form and the server's recovery handling after
 * login, plus FundItem rows on their own. ShowRows opens UIResourceRecoveryForm and steps once so
 * rows exist for the entries still recoverable. Each ResourceRecoveryItem shows a title, counts
 * and a reward bar, with a diamond or a coin cost chosen by two toggles. Recovery opens a confirm
 * form whose Confirm sends the request. Results are read from the top form, the inventory, Output
 * and Server.Player.
 */
using System.Linq;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Asynchronous;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.PopUp.Recharge;
using Assets.Scripts.UI.PopUp.Recovery;
using Assets.Scripts.UI.Tips;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RecoveryTests : ServerTest
{
    private static UIManager UI
    {
        get { return MonoBehaviourSingleton<UIManager>.Instance; }
    }

    private ResourceRecoveryItem[] ShowRows()
    {
        Login();
        UI.ShowForm(UIFormId.UIResourceRecoveryForm);
        Engine.Step();
        return UI.TopForm.GetComponentsInChildren<ResourceRecoveryItem>();
    }

    private static string Text(ResourceRecoveryItem row, string field)
    {
        return Get<Text>(row, field).text;
    }

    private static bool Shown(ResourceRecoveryItem row, string field)
    {
        return Get<GameObject>(row, field).activeSelf;
    }

    /// <summary>
    /// Both toggles are set before the handler runs so it sees the coin choice alone; the handler
    /// is called directly rather than left to toggle events.
    /// </summary>
    private static void ChooseCoins(ResourceRecoveryItem row)
    {
        Get<Toggle>(row, "_coinToggle").isOn = true;
        Get<Toggle>(row, "_diamondToggle").isOn = false;
        row.OnToggleValueChange();
    }

    [Fact]
    public void RowsShowTheEntriesLeftWithDiamondsChosenAndToggleToCoins()
    {
        ResourceRecoveryItem[] rows = ShowRows();
        // Only entries with something left appear, here indexes 0, 1 and 8.
        Assert.Equal(new[] { 0, 1, 8 }, rows.Select(r => r.Index));
        Assert.Equal(new[] { "经验副本", "1/3", "2", "40" },
            new[] { "_tittle", "_yesterdayCount", "_recoveryCount", "_diamondCostNum" }.Select(f => Text(rows[0], f)));
        Assert.Equal("转生丹 x2", Get<RewardListBar>(rows[0], "_listBar").transform.GetChild(0).GetComponent<Text>().text);
        Assert.True(Shown(rows[0], "_diamondCost"));
        Assert.False(Get<AsynchronousImage>(rows[0], "_costItem").gameObject.activeSelf);
        Assert.True(Get<AsynchronousImage>(rows[2], "_costItem").gameObject.activeSelf);
        // 3 tickets are held of the 5 needed, so the held count shows in red.
        Assert.Equal("<color=#FF3B3B>3</color>/5", Text(rows[2], "_costNumText"));
        ChooseCoins(rows[0]);
        // With coins chosen, the coin cost shows as 2万 and the diamond cost is hidden.
        Assert.Equal("2万", Text(rows[0], "_coinCostNum"));
        Assert.True(Shown(rows[0], "_coinCost"));
        Assert.False(Shown(rows[0], "_diamondCost"));
    }

    [Fact]
    public void CoinRecoveryGoesThroughConfirmAndServerThenRefreshes()
    {
        ResourceRecoveryItem[] rows = ShowRows();
        ChooseCoins(rows[0]);
        rows[0].Recovery();
        Assert.Equal(UIFormId.UIResourceRecoveryComfirmForm, UI.TopForm.FormId);
        Assert.Equal("2万金币", Get<Text>(UI.TopForm, "_cost").text);
        UI.TopForm.OnClick(new GameObject("Confirm"));
        Engine.Step();
        // Two steps let both the recovery reply and the refreshed list arrive before the checks.
        Engine.Step();
        InventoryManager bag = MonoBehaviourSingleton<InventoryManager>.Instance;
        Assert.Equal(30000UL, bag.GetTokenAmount(9001));
        // The seeded 5 rises by the 2 the tip reports, to 7.
        Assert.Equal(7, bag.GetConsumableItem(31).CurrentAmount);
        Assert.Contains("[Tip] 转生丹 +2", Output.ToString());
        Assert.Equal(UIFormId.UIResourceRecoveryForm, UI.TopForm.FormId);
        // Entry 0 is used up, so the refreshed list holds only 1 and 8.
        Assert.Equal(new[] { 1, 8 }, UI.TopForm.GetComponentsInChildren<ResourceRecoveryItem>().Select(r => r.Index));
        Assert.Equal(30000, (int)Server.Player["items"]["9001"]);
    }

    [Fact]
    public void WithoutVipTheDiamondChoiceShowsTheHintAndCannotRecoverTips()
    {
        ResourceRecoveryItem[] rows = ShowRows();
        // Only the client's VIP is lowered, and the handler redraws the row from it.
        DataManager.Instance.PlayerData.PlayerVip = 0;
        rows[0].OnToggleValueChange();
        Assert.Equal(new[] { true, true, false, false },
            new[] { "_vipNeed", "_cannotRecoveryBtn", "_canRecoveryBtn", "_diamondCost" }.Select(f => Shown(rows[0], f)));
        rows[0].CannotRecorvery();
        Assert.Contains("[Tip] VIP1及以上才能使用钻石找回", Output.ToString());
        ChooseCoins(rows[0]);
        Assert.True(Shown(rows[0], "_canRecoveryBtn"));
        Assert.False(Shown(rows[0], "_vipNeed"));
    }

    [Fact]
    public void SweepEntryShortOfTicketsTipsAndOpensTheObtainForm()
    {
        ResourceRecoveryItem[] rows = ShowRows();
        // Showing the rows has already checked rows[2], so the shortage tip and the obtain form
        // appear without a click.
        Assert.False(rows[2].CanRecovery);
        Assert.Contains("扫荡券</color>不足", Output.ToString());
        Assert.Equal(UIFormId.UIItemObtainForm, UI.TopForm.FormId);
        // The obtain form asks for 2 more: 5 needed minus 3 held.
        Assert.Equal("2", Get<Text>(UI.TopForm, "_needCount").text);
        MonoBehaviourSingleton<InventoryManager>.Instance.GetConsumableItem(1).CurrentAmount = 5;
        rows[2].Refresh();
        // With the held count raised to 5 and the row refreshed, the entry can recover.
        Assert.True(rows[2].CanRecovery);
        Assert.Equal("<color=#3BE43B>5</color>/5", Text(rows[2], "_costNumText"));
    }

    [Fact]
    public void AnEntryShortOfTicketsIsNotSentAndTheServerRefusesDiamondsWithoutVip()
    {
        ResourceRecoveryItem[] rows = ShowRows();
        rows[2].Recovery();
        UI.TopForm.OnClick(new GameObject("Confirm"));
        Engine.Step();
        Assert.Contains("扫荡券</color>不足", Output.ToString());
        Assert.Equal(UIFormId.UIItemObtainForm, UI.TopForm.FormId);
        // No 803 reply shows that the short entry's request never reached the server.
        Assert.DoesNotContain("错误码:803", Output.ToString());
        UI.TopForm.OnClick(new GameObject("Close"));
        // Only the server's VIP is lowered here, so the client sends the diamond request and the
        // server refuses it with 802.
        Server.Player["vip"] = 0;
        rows[0].Recovery();
        UI.TopForm.OnClick(new GameObject("Confirm"));
        Engine.Step();
        Assert.Contains("错误码:802", Output.ToString());
        Assert.Equal(300, (int)Server.Player["items"]["9002"]);
        // The refusal leaves diamonds at 300 and entry 3's yesterday count at 5.
        Assert.Equal(5, (int)Server.Player["recovery"][3]["yesterday"]);
        UI.TopForm.OnClick(new GameObject("Cancel"));
        // Cancel on the confirm form returns to the recovery screen.
        Assert.Equal(UIFormId.UIResourceRecoveryForm, UI.TopForm.FormId);
    }
}

/// <summary>
/// FundItem is tested with only DataManager added, so no server is needed.
/// </summary>
public class FundItemTests : GameTest
{
    private static bool[] States(FundItem item)
    {
        // The three state objects, in order: not receivable, receive button, already got.
        return new[] { item.UnReceiveBtn.activeSelf, item.ReceiveBtn.gameObject.activeSelf, item.GotReward.activeSelf };
    }

    [Fact]
    public void FundItemIsLockedDoneOrByLevelAndTipsWhyItIsLocked()
    {
        Add<DataManager>();
        MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerLevel = 35;
        var item = Add<FundItem>();
        // Fund entry 1 shows 200 of token 9002 from level 30. With the third argument false the
        // row is locked, and its click tips that the fund is not bought.
        item.InitFundItem(0, FundConfig.Get(1), false);
        Assert.Equal(("9002", "200", "30级可领取"), (item.Icon.sprite.name, item.ItemCount.text, item.ReceLimitText.text));
        Assert.Equal(new[] { true, false, false }, States(item));
        item.CannotRecieveBtnOnClick();
        Assert.Contains("[Tip!] 尚未购买基金", Output.ToString());
        // A true fourth argument shows the reward as already got; without it, a bought fund at
        // level 35 can be received.
        item.InitFundItem(0, FundConfig.Get(1), true, true);
        Assert.Equal(new[] { false, false, true }, States(item));
        item.InitFundItem(0, FundConfig.Get(1), true);
        Assert.Equal(new[] { false, true, false }, States(item));
        // Entry 3 at index 2 asks for more than level 35, so even when bought it stays locked and
        // the click tips the level shortfall.
        item.InitFundItem(2, FundConfig.Get(3), true);
        Assert.Equal(new[] { true, false, false }, States(item));
        item.CannotRecieveBtnOnClick();
        Assert.Contains("[Tip!] 等级不足", Output.ToString());
    }
}
