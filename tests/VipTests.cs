/*
 * Checks the VIP screens through the UI manager: the main VIP form with the player's level, spend
 * progress and per-level gift, the detail form that builds the privilege text for a level, and the
 * VIP 6 gift form. Forms are shown by id, stepped once, then driven by clicks on GameObjects named
 * Left, Right, Pay, Confirm and VipDetail. Browsing changes only the level on display; the
 * player's own level and upgrade text stay as loaded, and at either end the button that would
 * leave the range hides.
 */
using System.Linq;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.PopUp.Recharge;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VipTests : ServerTest
{
    private static UIManager Manager { get { return MonoBehaviourSingleton<UIManager>.Instance; } }

    /// <summary>
    /// Steps once after showing, because the VIP form takes taps again only on the next step.
    /// </summary>
    private static T Show<T>(UIFormId id, params object[] param) where T : BaseForm
    {
        Manager.ShowForm(id, param);
        Engine.Step();
        return (T)Manager.GetForm(id);
    }

    /// <summary>
    /// Sends the same named click the given number of times. Clicks past an end are ignored, and
    /// the browse tests rely on this.
    /// </summary>
    private static void Click(BaseForm form, string name, int times = 1)
    {
        for (int i = 0; i < times; i++) form.OnClick(new GameObject(name));
    }

    private static string Items(RewardListBar bar)
    {
        return string.Join(", ", bar.GetComponentsInChildren<Text>().Select(t => t.text));
    }

    private static string ActiveEffects(UIVipForm form)
    {
        // Joins the names of the active VIP effect objects with commas; the result is empty when
        // none is active.
        return string.Join(",", form.VIPEffect.Where(e => e.activeSelf).Select(e => e.name));
    }

    [Fact]
    public void VipScreenShowsProgressAndBrowsesBetweenTheEnds()
    {
        Login();
        Manager.ShowForm(UIFormId.UIVipForm);
        var form = (UIVipForm)Manager.GetForm(UIFormId.UIVipForm);
        // Touch is off while the VIP info is fetched and comes back after one step.
        Assert.False(form.GetComponent<GraphicRaycaster>().enabled);
        Engine.Step();
        Assert.True(form.GetComponent<GraphicRaycaster>().enabled);
        // The first label is the player's own level and the other two show the browsed level, so a
        // player at VIP 2 opens on 3.
        Assert.Equal(new[] { "2", "3", "3" }, form.VipLevel.Select(t => t.text));
        Assert.Equal("再充值180元即可升级", form.VipLevelUpInfo.text);
        Assert.Equal("3", form.NextVipLevelText.text);
        Assert.Equal(0.64f, form.VipProgress.fillAmount, 3);
        Assert.Equal("3", form.VipImage.sprite.name);
        Assert.Equal(new[] { "神戒VIP3", "每日体力+3", "挂机收益+15%" }, form.VipInFoList.Select(t => t.text));
        Assert.Equal("3", ActiveEffects(form));
        Assert.Equal("玄铁戒 x1, 升星石 x10, 钻石 x100", Items(Get<RewardListBar>(form, "_rewardListBar")));

        // Three Left clicks from 3 stop at 1, the lowest level, where the Left button hides. Level
        // 1 has its own gift and effect.
        Click(form, "Left", 3);
        Assert.Equal(new[] { "2", "1", "1" }, form.VipLevel.Select(t => t.text));
        Assert.False(form.ButtonLeft.activeSelf);
        Assert.True(form.ButtonRight.activeSelf);
        Assert.Equal("1", ActiveEffects(form));
        Assert.Equal("强化石 x10, 金币 x10000", Items(Get<RewardListBar>(form, "_rewardListBar")));

        // Nine Right clicks from 1 stop at 8, the highest level. Level 8 has no active effect
        // object, and the upgrade text still describes the player's own level.
        Click(form, "Right", 9);
        Assert.Equal("8", form.VipLevel[1].text);
        Assert.True(form.ButtonLeft.activeSelf);
        Assert.False(form.ButtonRight.activeSelf);
        Assert.Equal("", ActiveEffects(form));
        Assert.Equal("再充值180元即可升级", form.VipLevelUpInfo.text);
    }

    [Fact]
    public void TopLevelPlayerSeesTheMaxTextAndAFullBar()
    {
        // At VIP 8 the next-level label hides and the bar is full.
        Server.Player["vip"] = 8;
        Login();
        var form = Show<UIVipForm>(UIFormId.UIVipForm);
        Assert.Equal("已达到最高VIP等级", form.VipLevelUpInfo.text);
        Assert.False(form.NextVipLevelText.gameObject.activeSelf);
        Assert.Equal(1f, form.VipProgress.fillAmount);
        Assert.Equal("8", form.VipLevel[1].text);
        Assert.False(form.ButtonRight.activeSelf);
    }

    [Fact]
    public void VipScreenOpensOnThePassedLevelAndItsDetailOnTheBrowsedOne()
    {
        Login();
        // A passed level sets where browsing starts. Right then moves to 6, and the detail form
        // opens on 6 on top of the VIP form, which is still shown.
        var form = Show<UIVipForm>(UIFormId.UIVipForm, 5);
        Assert.Equal("5", form.VipLevel[1].text);
        Assert.Equal("2", form.VipLevel[0].text);
        Click(form, "Right");
        Click(form, "VipDetail");
        var detail = (UIVipDetailForm)Manager.TopForm;
        Assert.Equal("6", detail.VipLevelText.text);
        Assert.NotNull(Manager.GetShowForm(UIFormId.UIVipForm));
    }

    [Fact]
    public void SloganWithTooFewPartsKeepsTheLabels()
    {
        Login();
        // A slogan with only two &-separated parts is not used, so after browsing to 4 the labels
        // still show the texts from level 3.
        VipConfig.Get(4).Slogan = "只有&两段";
        var form = Show<UIVipForm>(UIFormId.UIVipForm);
        Click(form, "Right");
        Assert.Equal("4", form.VipLevel[1].text);
        Assert.Equal(new[] { "神戒VIP3", "每日体力+3", "挂机收益+15%" }, form.VipInFoList.Select(t => t.text));
    }

    [Fact]
    public void PayClosesTheVipScreenAndAsksForThePayScreen()
    {
        Login();
        var form = Show<UIVipForm>(UIFormId.UIVipForm);
        // Pay closes the VIP form and then asks for the pay form, which appears as the manager's
        // error line.
        Click(form, "Pay");
        Assert.Null(Manager.GetShowForm(UIFormId.UIVipForm));
        Assert.Contains("[Error] UIManager has no form for UIPayForm", Output.ToString());
    }

    [Fact]
    public void ServerErrorClosesTheVipScreen()
    {
        Login();
        // With the server stopped, the info request fails with -1 and the VIP form closes itself.
        Server.Stop();
        Show<UIVipForm>(UIFormId.UIVipForm);
        Assert.Null(Manager.GetShowForm(UIFormId.UIVipForm));
        Assert.Contains("[Log] GetVipInFo Error -1", Output.ToString());
    }

    [Fact]
    public void DetailScreenBuildsThePrivilegeTextAndStepsBetweenTheEnds()
    {
        // The level is passed as an ObscuredInt. The text joins that level's privilege lines,
        // feature and look sections, and a closing line naming the level below it.
        var detail = Show<UIVipDetailForm>(UIFormId.UIVipDetailForm, (ObscuredInt)4);
        Assert.Equal("4", detail.VipLevelText.text);
        Assert.Equal("每日可额外购买体力4次\n挂机收益提升20%\n\n解锁自动战斗\n\n解锁功能:\n快速扫荡、双倍奖励\n\n专属外观:\n\n包含VIP3的全部特权\n",
            detail.VipInFo.text);
        // Five Right clicks from 4 stop at 8. Eight Left clicks from 8 stop at 1, whose text has
        // no feature, look or included-level section.
        Click(detail, "Right", 5);
        Assert.Equal("8", detail.VipLevelText.text);
        Assert.Equal("每日可额外购买体力8次\n挂机收益提升40%\n\n解锁自动战斗\n\n解锁功能:\n快速扫荡、双倍奖励\n\n专属外观:\nVIP称号、VIP头像框\n\n包含VIP7的全部特权\n",
            detail.VipInFo.text);
        Assert.False(detail.ButtonRight.activeSelf);
        Click(detail, "Left", 8);
        Assert.Equal("1", detail.VipLevelText.text);
        Assert.Equal("每日可额外购买体力1次\n挂机收益提升5%\n\n解锁自动战斗\n", detail.VipInFo.text);
        Assert.False(detail.ButtonLeft.activeSelf);
        Assert.True(detail.ButtonRight.activeSelf);
    }

    [Fact]
    public void DetailScreenWithoutALevelOpensOnSevenAndJoinsIdsToTheEnd()
    {
        // With no level passed, the detail form opens on 7. The replaced id lists make the text
        // include a line whose {0} is left unfilled.
        VipConfig.Get(7).DetailPrivilege = new[] { 101, 7, 102 };
        VipConfig.Get(7).Detail2 = new[] { 103, 101, 201, 202 };
        var detail = Show<UIVipDetailForm>(UIFormId.UIVipDetailForm);
        Assert.Equal("7", detail.VipLevelText.text);
        Assert.Equal("每日可额外购买体力7次\n\n解锁自动战斗\n\n每日可额外购买体力{0}次\n快速扫荡、双倍奖励\n", detail.VipInFo.text);
    }

    [Fact]
    public void Vip6GiftScreenShowsItsItemsAndConfirmGoesToThePayPage()
    {
        var form = Show<UIVip6TrumpGiftForm>(UIFormId.UIVip6TrumpGiftForm);
        Assert.Equal("屠龙刀 x1, 宝石 x10, 钻石 x500", Items(form.Rewards));
        Assert.Equal("5000元购买", Get<Text>(form, "_buyText").text);
        // Confirm asks for the pay form, which appears as the manager's error line.
        Click(form, "Confirm");
        Assert.Contains("[Error] UIManager has no form for UIPayForm", Output.ToString());
    }

    [Fact]
    public void Vip6GiftScreenSaysGetWhenBuyTextIsOff()
    {
        // Setting this config entry's value to 0 changes the button from the buy wording to the
        // get wording.
        GameConfigConfig.Get(5).Value = 0;
        var form = Show<UIVip6TrumpGiftForm>(UIFormId.UIVip6TrumpGiftForm);
        Assert.Equal("5000元领取", Get<Text>(form, "_buyText").text);
    }
}
