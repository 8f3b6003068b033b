/*
 * Drives the stage screens through the UI manager and checks what the player sees: stage info and
 * the boss challenge, hourly income, and the win and loss pop-ups. Each test logs in first. It
 * then shows a form by id with parameters, clicks it through GameObjects named after buttons,
 * moves simulated time on with Engine.Wait or Engine.Step, and reads back form fields, game mode,
 * server player fields and captured output. Showing an id again reuses the same form instance, and
 * the challenge tests rely on this when they keep clicking an old reference.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Player;
using Assets.Scripts.Core.Statistic;
using Assets.Scripts.General;
using Assets.Scripts.Tutorial;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.PopUp.Level;
using Assets.Scripts.UI.PopUp.Map;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : ServerTest
{
    private static UIManager UI { get { return MonoBehaviourSingleton<UIManager>.Instance; } }
    private static GameManager Game { get { return MonoBehaviourSingleton<GameManager>.Instance; } }

    /// <summary>
    /// Shows a form by id and returns the manager's instance for that id cast to T. The cast throws
    /// if the id maps to a form of another type. The engine is not stepped here, so anything the
    /// form does on a later frame has not happened yet when the helper returns.
    /// </summary>
    private static T Show<T>(UIFormId id, params object[] param) where T : BaseForm
    {
        UI.ShowForm(id, param);
        return (T)UI.GetForm(id);
    }

    /// <summary>
    /// Adds kills one at a time through the level manager. A normal stage here needs five, so
    /// Kill(5) completes stage progress and Kill(4) leaves it one short.
    /// </summary>
    private static void Kill(int count)
    {
        for (int i = 0; i < count; i++)
        {
            LevelManager.Instance.AddKill();
        }
    }

    private static string Text(BaseForm form, string field)
    {
        return Get<Text>(form, field).text;
    }

    /// <summary>
    /// Reads every Text under the reward bar in child order, so the expected arrays follow the
    /// order in which the form lays out its rewards.
    /// </summary>
    private static string[] Rewards(BaseForm form)
    {
        return Get<RewardListBar>(form, "_rewardListBar").GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void NormalStageShowsChapterTextKillsAndAveragePerMonster()
    {
        Login();
        // The parameters are the boss flag, the stage id and a third value that every test passes
        // as 1. False picks the normal-stage layout, which keeps the boss panel hidden.
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, false, 3, 1);
        Assert.Equal("第一章 比奇城外\n兽人在城外游荡,击败它们,找到它们的首领。", form.StageInfo.text);
        Assert.Equal("通关需击杀5只怪物", form.StageWave.text);
        Assert.Equal("每只怪物:15", form.StageGod.text);
        Assert.Equal("每只怪物:30", form.StageExp.text);
        Assert.False(form.BossPanel.activeSelf);
        // Showing the stage also reports the stage's monster model, which the test sees as a log
        // line.
        Assert.Contains("[Model] monster 半兽战士", Output.ToString());
    }

    [Fact]
    public void BossStageShowsBossPowerDropsAndOffersChallengeOnlyWithThePower()
    {
        Login();
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 4, 1);
        Assert.Equal("半兽统领", form.BossName.text);
        // 1万 is the short display of 10000. At the player's starting power this stage offers the
        // tip instead of the challenge button.
        Assert.Equal("推荐战力:1万", form.NeedAttackNum.text);
        Assert.Equal(new[] { "宝石 x1", "扫荡券 x1", "玄铁戒 x1", "金币 x800", "钻石 x20" }, Rewards(form));
        Assert.False(form.ButtonChallenge.activeSelf);
        Assert.True(form.TipChallenge.activeSelf);
        // Closing and showing stage 2 reuses the same form, so the old reference now shows stage
        // 2, whose challenge the player can meet.
        form.OnClick(new GameObject("Close"));
        Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 2, 1);
        Assert.True(form.ButtonChallenge.activeSelf);
        Assert.Equal(new[] { "强化石 x3", "青铜宝箱 x1", "皮甲 x1", "金币 x300", "钻石 x5" }, Rewards(form));
    }

    [Fact]
    public void SuggestedPowerAfterRebornBlendsInTheStandStage()
    {
        Login();
        DataManager.Instance.PlayerData.ReincarnationLevel = 1;
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 2, 1);
        // 600 × 1.5 + stage 3's 900 × 0.5
        Assert.Equal("推荐战力:1350", form.NeedAttackNum.text);
    }

    [Fact]
    public void ChallengeEntersTheBossFightAndClosesTheMap()
    {
        Login();
        // Five kills finish the stage progress, and the challenge needs that.
        Kill(5);
        // The map is opened first so the test can check that entering the fight closes it too.
        Show<UIMapForm>(UIFormId.UIMapForm);
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 3, 1);
        form.OnClick(new GameObject("Challenge"));
        // The enter answer is handled on a later step, so the mode and the forms change only after
        // stepping.
        Engine.Step();
        Assert.True(Game.IsInGameMode(GameMode.LevelBoss));
        Assert.Equal(3, Game.BossStageId);
        Assert.Null(UI.GetShowForm(UIFormId.UIStageInfoForm));
        Assert.Null(UI.GetShowForm(UIFormId.UIMapForm));
        // The fight header sent with later requests ends in stage 3, and the server records the
        // same stage as the player's running fight.
        Assert.Equal("fight-10001-3", Get<Dictionary<string, string>>(ConnectServer.Instance, "_fightHeaders")["fight"]);
        Assert.Equal(3, (int)Server.Player["fightStage"]);
        // Shown again, the form takes taps again.
        Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 3, 1);
        Assert.True(form.GetComponent<GraphicRaycaster>().enabled);
    }

    [Fact]
    public void ChallengeIsRefusedAtMaxLevelOnAnUnfinishedStageAndAtTenTimesThePower()
    {
        Login();
        // Four kills leave stage 3's five-kill progress unfinished. The three clicks then hit, in
        // order, the last-stage check on stage 5, the progress check on stage 3 and the power
        // check on stage 4, and none of them reaches the server.
        Kill(4);
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 5, 1);
        form.OnClick(new GameObject("Challenge"));
        Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 3, 1);
        form.OnClick(new GameObject("Challenge"));
        Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 4, 1);
        form.OnClick(new GameObject("Challenge"));
        Engine.Step();
        string output = Output.ToString();
        Assert.Contains("[Tip] 已是最后一关", output);
        Assert.Contains("[Tip] 当前关卡进度未完成", output);
        Assert.Contains("[Tip] 战力不足,无法挑战", output);
        // A refusal leaves the form open and sends nothing, so the server still has no fight.
        Assert.Same(form, UI.GetShowForm(UIFormId.UIStageInfoForm));
        Assert.Equal(0, (int)Server.Player["fightStage"]);
    }

    [Fact]
    public void AStageNotOpenClosesTheForm()
    {
        Login();
        // With 1001 power, the recommended 10000 is under ten times the power, so the previous
        // test's power refusal no longer applies and the not-open case closes the form instead.
        PlayerController.Instance.CombatPower = 1001;
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 4, 1);
        form.OnClick(new GameObject("Challenge"));
        Engine.Step();
        Assert.Null(UI.GetShowForm(UIFormId.UIStageInfoForm));
        Assert.True(Game.IsInGameMode(GameMode.LevelNormal));
        // The mode stays normal and can still change, so the failed attempt leaves mode switching
        // free.
        Assert.True(Game.CanChangeMode());
    }

    [Fact]
    public void AFightLeftOnTheServerIsEndedInNormalModeThenTheChallengeEnters()
    {
        Login();
        // A fight left open on the server makes the first click end it in normal mode instead of
        // entering. That takes two steps and logs the ended stage with wave 0.
        Server.Player["fightStage"] = 2;
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 2, 1);
        form.OnClick(new GameObject("Challenge"));
        Engine.Step();
        Engine.Step();
        Assert.Contains("[Log] 0 {\"stage\":2,\"wave\":0}", Output.ToString());
        Assert.Equal(0, (int)Server.Player["fightStage"]);
        // After the end the form takes taps again, so a second click can enter the boss fight.
        Assert.True(form.GetComponent<GraphicRaycaster>().enabled);
        form.OnClick(new GameObject("Challenge"));
        Engine.Step();
        Assert.True(Game.IsInGameMode(GameMode.LevelBoss));
    }

    [Fact]
    public void OtherAnswersRetryTheEnterAfterASecondUntilTheFormIsClosed()
    {
        Login();
        var form = Show<UIStageInfoForm>(UIFormId.UIStageInfoForm, true, 2, 1);
        // Touch is turned off first, so each answer below shows whether the form turns it back on.
        Call(form, "DisableFormTouch");
        // An answer of 897 turns touch back on.
        Call(form, "JumpBossEnterBack", 897, null);
        Assert.True(form.GetComponent<GraphicRaycaster>().enabled);
        // A network error schedules JumpLevel to retry the enter, and touch stays on.
        Call(form, "JumpBossEnterBack", ConnectServer.NetErrorCode, null);
        Assert.True(form.IsInvoking("JumpLevel"));
        Assert.True(form.GetComponent<GraphicRaycaster>().enabled);
        // Closing the form cancels the pending retry.
        form.OnClick(new GameObject("Close"));
        Assert.False(form.IsInvoking("JumpLevel"));
        // In boss mode an answer of 861 also schedules the retry. After one second and a step, the
        // retried enter has reached the server with stage 2.
        Game.SetGameMode(GameMode.LevelBoss);
        Call(form, "JumpBossEnterBack", 861, null);
        Assert.True(form.IsInvoking("JumpLevel"));
        Engine.Wait(1f);
        Engine.Step();
        Assert.Equal(2, (int)Server.Player["fightStage"]);
    }

    /// <summary>
    /// Sets up a player at the given level with fresh statistics and exactly one kill. It then lets
    /// 56 seconds pass before opening the income form, so every rate comes from that single kill.
    /// </summary>
    private UIDetailInComeForm ShowIncome(int level)
    {
        Login();
        DataManager.Instance.PlayerData.PlayerLevel = level;
        SingletonObject<GameStatistics>.Instance.Restart();
        Kill(1);
        // One kill in 56 seconds is 64.3 an hour.
        Engine.Wait(56f);
        return Show<UIDetailInComeForm>(UIFormId.UIDetailInComeForm);
    }

    [Fact]
    public void HourlyIncomeShowsRatesDropsAndTimeToTheNextLevel()
    {
        var form = ShowIncome(35);
        // 64.3 kills is shown as the whole number 64. 960 and 1920 are 64 times 15 and 64 times
        // 30, the per-monster gold and experience that the stage form shows.
        Assert.Equal("每小时击杀:64", form.MonsterKill.text);
        Assert.Equal("每小时金币:960", form.TextCoin.text);
        Assert.Equal("每小时经验:1920", form.TextExp.text);
        Assert.Equal("每小时装备:7.44", form.TokenCount.text);
        Assert.Equal("强化石:约6.40个\n升星石:约1.28个\n", form.TextEquipList.text);
        Assert.Equal("青铜宝箱:约0.64个\n白银宝箱:约0.32个\n", form.TextItemList.text);
        // (78750 - 1200) / 1920 = 40.4 hours
        Assert.Equal("升到36级还需7.8万经验,约1天16.4小时", form.TextRoleUpdate.text);
    }

    /// <summary>
    /// Level 40 still shows the next-level line and an experience rate. At 41 and 60 the line hides
    /// and the experience rate drops to 0.
    /// </summary>
    [Theory]
    [InlineData(40, true)]
    [InlineData(41, false)]
    [InlineData(60, false)]
    public void LevelLineIsHiddenAtTheCapOrMoreThan30LevelsAboveTheStage(int level, bool shown)
    {
        var form = ShowIncome(level);
        Assert.Equal(shown, form.TextRoleUpdate.gameObject.activeSelf);
        Assert.Equal(shown ? "每小时经验:1920" : "每小时经验:0", form.TextExp.text);
    }

    [Fact]
    public void LevelWonShowsRewardsThenContinuesAfterFiveSecondsIntoTheEquipmentTutorial()
    {
        Login();
        // The boss fight for stage 3 is entered first, so the win form has a fight to end and
        // return from.
        Game.JumpChallengeBoss(3);
        List<BaseItem> items = ItemTransformer.TransformItems(new[] { 1, 11, 2, 1, 12, 1, 3, 1, 1, 1, 9001, 500 });
        var form = Show<UILevelWinForm>(UIFormId.UILevelWinForm, "挑战成功", items);
        Assert.Equal("挑战成功", Text(form, "_infoText"));
        Assert.Equal(4, Rewards(form).Length);
        // The four rewards take two rows, and the bar's height is set to 105 per row.
        Assert.Equal(2 * 105f, Get<RewardListBar>(form, "_rewardListBar").GetComponent<RectTransform>().sizeDelta.y);
        Assert.Contains("[Sound] Win", Output.ToString());
        var tutorial = TutorialManager.Instance;
        // Showing the win completes both boss-challenge tutorial sections.
        Assert.True(tutorial.IsTutorialComplete(TutorialSection.ChallengeBoss1));
        Assert.True(tutorial.IsTutorialComplete(TutorialSection.ChallengeBoss2));
        // The form stays on top until just before five seconds and is gone just after. At that
        // point play is back in normal mode, the equipment tutorial is running, the equipment bag
        // is requested and the artifact bag is not.
        Engine.Wait(4.9f);
        Assert.Same(form, UI.TopForm);
        Engine.Wait(0.2f);
        Assert.Null(UI.TopForm);
        Assert.True(Game.IsInGameMode(GameMode.LevelNormal));
        Assert.True(tutorial.IsTutorialing);
        Assert.Contains("UIManager has no form for UIEquipBagForm", Output.ToString());
        Assert.DoesNotContain("UIArtifactBagForm", Output.ToString());
    }

    [Fact]
    public void AfterTheEquipmentTutorialTheWinOpensTheArtifactBag()
    {
        Login();
        // With the equipment tutorial already done, the five-second close opens the artifact bag
        // instead and starts no tutorial.
        TutorialManager.Instance.CompleteSection(TutorialSection.ChangeEquipment);
        Show<UILevelWinForm>(UIFormId.UILevelWinForm, "挑战成功", new List<BaseItem>());
        Engine.Wait(5.2f);
        Assert.False(TutorialManager.Instance.IsTutorialing);
        Assert.Contains("UIManager has no form for UIArtifactBagForm", Output.ToString());
    }

    [Fact]
    public void LevelLostIsRecordedOffersFirstPayAndContinuesKeepingTheKills()
    {
        Login();
        Kill(2);
        Game.JumpChallengeBoss(3);
        // Showing the failed form adds one to the stored failure count for stage 3.
        int lost = Statistics.GetFailedCount(3);
        var form = Show<UILevelFailedForm>(UIFormId.UILevelFailedForm, "挑战失败", true);
        Assert.Equal(lost + 1, Statistics.GetFailedCount(3));
        Assert.Equal("挑战失败", Text(form, "_failedInfoText"));
        Assert.Contains("[Sound] Failed", Output.ToString());
        // About one second in, the first-pay offer is requested. About five seconds in, the form
        // closes and normal play resumes, with the two kills made before the fight still counted.
        Engine.Wait(1.1f);
        Assert.Contains("UIManager has no form for UILoseFirstPayForm", Output.ToString());
        Engine.Wait(4.1f);
        Assert.Null(UI.GetShowForm(UIFormId.UILevelFailedForm));
        Assert.True(Game.IsInGameMode(GameMode.LevelNormal));
        Assert.Equal(2, LevelManager.Instance.Kills);
    }

    [Fact]
    public void StageProgressStartsOverAfterAWinAndOnANewStage()
    {
        Login();
        Kill(5);
        Assert.True(LevelManager.Instance.IsLevelProgressComplete());
        // Continuing after a complete stage resets progress, and changing the stage id resets the
        // kill count to 0.
        LevelManager.Instance.ContinueGame();
        Assert.False(LevelManager.Instance.IsLevelProgressComplete());
        Kill(2);
        DataManager.Instance.PlayerData.PlayerLevelId = 4;
        Assert.Equal(0, LevelManager.Instance.Kills);
    }
}
