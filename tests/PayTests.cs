/*
 * Drives the recharge screens and the pay controls against a game server on a loopback port after
 * logging in. The tests check what reaches the SDK, what the server credits, and the click lock
 * PayControl.CANCLICK. SDK calls, tips and errors are read from the captured Output, while
 * diamonds and the player's paid total come from the inventory and from Server.Player. Order
 * fetches a real server order for a product so the channel-pay tests can hand it to
 * ChannelPayControl directly. The pay flags are static, so Dispose puts them back before the next
 * test.
 */
using System.Collections;
using Assets.Scripts.Channel;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.PopUp.Recharge;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Paying against the server stand-in, logged in; the static pay flags are put back after each test.</summary>
public class PayTests : ServerTest
{
    /// <summary>
    /// Saved at construction because several tests change ServerData.channelType and Dispose
    /// restores it.
    /// </summary>
    private readonly ChannelType _channel;

    public PayTests()
    {
        Login();
        _channel = ServerData.channelType;
    }

    public override void Dispose()
    {
        // These flags are static and outlive this test instance. A test that leaves beta pay on, a
        // white-list user type or a closed click lock would otherwise change the next test's flow.
        ChannelPayControl.IsBetaPay = ChannelPayControl.IsCanBetaPay = false;
        PayControl.UserType = UserPayType.Normal;
        PayControl.CANCLICK = true;
        ServerData.channelType = _channel;
        base.Dispose();
    }

    private static UIManager UI { get { return MonoBehaviourSingleton<UIManager>.Instance; } }

    /// <summary>
    /// A wrong T throws InvalidCastException, and a form that closed itself while showing yields
    /// null after the cast.
    /// </summary>
    private static T Show<T>(UIFormId id, params object[] args) where T : BaseForm
    {
        UI.ShowForm(id, args);
        return (T)UI.GetShowForm(id);
    }

    private static string TextOf(Component form, string field)
    {
        return Get<Text>(form, field).text;
    }

    private static ulong Diamonds { get { return MonoBehaviourSingleton<InventoryManager>.Instance.GetTokenAmount(9002); } }

    /// <summary>An order from the server for a product, as the screens get it.</summary>
    private JsonData Order(PayType type, int item)
    {
        JsonData order = null;
        // The callback only stores the reply, and Engine.Step is taken so it can arrive. If it has
        // not, order is still null and order[0] throws NullReferenceException.
        MonoBehaviourSingleton<ConnectServer>.Instance.CreatePayOrder(type, item, PayChannelType.None, (code, data) => order = data);
        Engine.Step();
        // Recorded in PayControl so later PayOrderID checks and paySuccess calls refer to this
        // order.
        PayControl.PayOrderID = order[0].ToString();
        return order;
    }

    [Fact]
    public void PayListShowsProductAndAliPaySendsTheServersOrderToTheSdkUnpaid()
    {
        var form = Show<UIPayListForm>(UIFormId.UIPayListForm, PayType.Normal, 3);
        // PayType.Normal with item 3 selects the product that the SDK line below shows as product
        // 1003 at price 648.
        Assert.Equal(("6480钻石", "648"), (TextOf(form, "_payNameText"), TextOf(form, "_payPriceText")));
        form.OnClick(new GameObject("AliPay"));
        Engine.Step();
        string orderId = PayControl.PayOrderID;
        Assert.Contains("[SDK] pay(\"" + orderId + "\", \"6480钻石\", 648, ", Output.ToString());
        // After the AliPay click the order's JSON payload carries product, price and channel 1,
        // and the SDK call ends with the order id again.
        Assert.Contains("\"product\":\"1003\",\"price\":648,\"channel\":1}\", \"" + orderId + "\")", Output.ToString());
        Assert.False(PayControl.CANCLICK);
        Assert.Null(UI.GetShowForm(UIFormId.UIPayListForm));
        // The SDK was called but no payment was reported, so diamonds stay at 300 and the server's
        // paid total stays at 320.
        Assert.Equal(300UL, Diamonds);
        Assert.Equal(320, (int)Server.Player["paid"]);
    }

    [Fact]
    public void PayListClosesWithTipForUnknownProductAndEndsThePayOnAnErrorCode()
    {
        Show<UIPayListForm>(UIFormId.UIPayListForm, PayType.Normal, 9);
        Assert.Null(UI.GetShowForm(UIFormId.UIPayListForm));
        Assert.Contains("[Tip] 获取订单数据失败", Output.ToString());

        ((IDictionary)Server.Player["payProducts"]).Remove("1002");
        // Product 1002 is removed on the server only, so the screen still opens for item 2 but the
        // server refuses the order with UnknownProduct.
        var form = Show<UIPayListForm>(UIFormId.UIPayListForm, PayType.Normal, 2);
        form.OnClick(new GameObject("WxPay"));
        // The click lock is taken as soon as the order is requested and given back only once the
        // error reply arrives on the next step.
        Assert.False(PayControl.CANCLICK);
        Engine.Step();
        Assert.Contains("[Tip!] 支付失败,错误码:" + GameServer.Server.UnknownProduct, Output.ToString());
        Assert.True(PayControl.CANCLICK);
        Assert.DoesNotContain("[SDK] pay(", Output.ToString());
    }

    [Fact]
    public void Vip3GiftShowsGiftAndOpensPayListOnPreloaded()
    {
        // On Preloaded, confirming the gift goes through the pay list instead of ordering at once.
        ServerData.channelType = ChannelType.Preloaded;
        var form = Show<UIVip3RingGiftForm>(UIFormId.UIVip3RingGiftForm);
        Assert.Equal("500元购买", TextOf(form, "_buyText"));
        Assert.Equal("玄铁戒 x1", form.Rewards.transform.GetChild(0).GetComponent<Text>().text);
        form.OnClick(new GameObject("Confirm"));
        var payList = (UIPayListForm)UI.GetShowForm(UIFormId.UIPayListForm);
        Assert.Equal("神戒礼包", TextOf(payList, "_payNameText"));
        payList.OnClick(new GameObject("WxPay"));
        Engine.Step();
        // The trailing argument after the order id is 2 after WxPay here, and 1 after AliPay in
        // the channel-pay tests.
        Assert.Contains("\"" + PayControl.PayOrderID + "\", 2)", Output.ToString());
    }

    [Fact]
    public void Vip3GiftOrdersDirectlyOnOtherChannels()
    {
        ServerData.channelType = ChannelType.Oppo;
        var form = Show<UIVip3RingGiftForm>(UIFormId.UIVip3RingGiftForm);
        form.OnClick(new GameObject("Confirm"));
        Engine.Step();
        Assert.Null(UI.GetShowForm(UIFormId.UIPayListForm));
        Assert.Null(UI.GetShowForm(UIFormId.UIVip3RingGiftForm));
        Assert.Contains("[SDK] pay(\"" + PayControl.PayOrderID + "\", \"神戒礼包\", 500, ", Output.ToString());
        Assert.Contains("\"" + PayControl.PayOrderID + "\")", Output.ToString());
    }

    [Fact]
    public void ChannelPaySendsOrderToSdkWithChannelByteOnlyForGuardAliWx()
    {
        ServerData.channelType = ChannelType.GuardAliWx;
        JsonData order = Order(PayType.FirstPay, 1);
        PayObserver.PayStart();
        ChannelPayControl.Instance.CheckChannelPay(order, "首充6元", PayChannelType.AliPay);
        // For GuardAliWx the SDK line carries the order id, name, price 6, the order's sign field
        // and a fixed '|' separated player string.
        Assert.Contains("[SDK] pay(\"" + order[0] + "\", \"首充6元\", 6, \"" + order[2]["sign"] + "\", \"10001|Hero|2001\", ", Output.ToString());
        // The channel value, 1 for PayChannelType.AliPay, follows the order id in the second SDK
        // argument.
        Assert.Contains("\"" + order[0] + "\", 1)", Output.ToString());
        Assert.False(PayControl.CANCLICK);
    }

    [Fact]
    public void ChannelPayClosesThePayBeforeTheSdkForThreeKQipa()
    {
        ServerData.channelType = ChannelType.ThreeKQipa;
        JsonData order = Order(PayType.Normal, 2);
        PayObserver.PayStart();
        ChannelPayControl.Instance.CheckChannelPay(order, "300钻石");
        // On ThreeKQipa the click lock is released before the SDK is called, so CANCLICK is
        // already true when the SDK line is written.
        Assert.True(PayControl.CANCLICK);
        Assert.Contains("[SDK] pay(\"" + order[0] + "\", \"300钻石\", 30, ", Output.ToString());
    }

    [Fact]
    public void ChannelPayClosesThePayOnShortDataOrMissingOrder()
    {
        PayObserver.PayStart();
        // A two-element reply and one whose third element is null are both rejected before any SDK
        // call, each logging one error and releasing the lock.
        ChannelPayControl.Instance.CheckChannelPay(JsonMapper.ToObject("[\"P1\",6]"), "x");
        Assert.True(PayControl.CANCLICK);
        PayObserver.PayStart();
        ChannelPayControl.Instance.CheckChannelPay(JsonMapper.ToObject("[\"P1\",6,null]"), "x");
        Assert.True(PayControl.CANCLICK);
        // Splitting on the message gives one more piece than there are occurrences, hence the
        // minus one.
        Assert.Equal(2, Output.ToString().Split("[Error] Channel Pay Data illegal").Length - 1);
        Assert.DoesNotContain("[SDK] pay(", Output.ToString());
    }

    [Fact]
    public void BetaPayIsUsedOnceAndTheServerCreditsTheOrderOnce()
    {
        JsonData order = Order(PayType.Normal, 2);
        ChannelPayControl.IsBetaPay = ChannelPayControl.IsCanBetaPay = true;
        PayObserver.PayStart();
        ChannelPayControl.Instance.CheckChannelPay(order, "300钻石");
        // A single beta pay clears both static flags and shows its quota tip.
        Assert.False(ChannelPayControl.IsBetaPay || ChannelPayControl.IsCanBetaPay);
        Assert.Contains("[Tip] 测试充值额度已用完", Output.ToString());
        Engine.Step();
        // The server credits item 2 without any SDK call: the seeded 300 diamonds plus 300 gives
        // 600.
        Assert.Equal(600UL, Diamonds);
        Assert.True(PayControl.CANCLICK);
        Assert.DoesNotContain("[SDK] pay(", Output.ToString());

        PayControl.Instance.paySuccess(order[0].ToString());
        Engine.Step();
        // Reporting the same order again is refused with UnknownOrder, so the credit happens once.
        // Diamonds stay at 600 and paid is 320 + 30 = 350.
        Assert.Contains("[Tip!] 支付失败,错误码:" + GameServer.Server.UnknownOrder, Output.ToString());
        Assert.Equal(600UL, Diamonds);
        Assert.Equal(350, (int)Server.Player["paid"]);
    }

    [Fact]
    public void WightListOrderCompletesWithNoPaymentAndRaisesTheVipLevel()
    {
        PayControl.UserType = UserPayType.WightList;
        JsonData order = Order(PayType.Normal, 1);
        ChannelPayControl.Instance.CheckChannelPay(order, "神戒礼包");
        Engine.Step();
        Assert.DoesNotContain("[SDK] pay(", Output.ToString());
        // Item 1, priced 500, adds 5000 diamonds with no SDK call: 300 + 5000 = 5300.
        Assert.Equal(5300UL, Diamonds);
        // 320 + 500 paid reaches VIP 3 (500) of the VIP table.
        Assert.Equal(3, DataManager.Instance.PlayerData.PlayerVip);
    }

    [Fact]
    public void FirstPayItemShowsItsOfferAndBuyReachesTheSdk()
    {
        var form = Show<UIFirstPayForm>(UIFormId.UIFirstPayForm);
        // The second offer is checked for its name, price text and icon sprite; after buying,
        // product 2002 appears in the SDK payload.
        PayFirstItem item = Get<PayFirstItem[]>(form, "_payItems")[1];
        Assert.Equal(("首充30元", "充值30元", "12"), (TextOf(item, "nameText"), TextOf(item, "prieceText"), Get<Image>(item, "Icon").sprite.name));
        item.BuyClick();
        Engine.Step();
        Assert.Contains("[SDK] pay(\"" + PayControl.PayOrderID + "\", \"首充30元\", 30, ", Output.ToString());
        Assert.Contains("\"product\":\"2002\"", Output.ToString());
    }

    [Fact]
    public void MysteryShopShowsEntriesAndItsButtonsReachTheShop()
    {
        var form = Show<UIMysteryShopForm>(UIFormId.UIMysteryShopForm);
        // A step is taken after showing so the server's reply with the shop entries can arrive
        // before the fields are read.
        Engine.Step();
        MysteryItem[] items = Get<MysteryItem[]>(form, "_items");
        MysteryItemCover[] covers = Get<MysteryItemCover[]>(form, "_covers");
        Assert.Equal(("神秘法宝", "原价:¥128", "¥68"), (TextOf(items[1], "_itemName"), TextOf(items[1], "_originPrice"), TextOf(items[1], "_price")));
        Assert.Equal("<color=#3BE43B>强化石</color> x5\n<color=#C13BFF>钻石</color> x100\n", TextOf(covers[0], "MysteryDetailText"));
        // Cover 0 is sold out; cover 1 is neither sold out nor limited, and cover 2 shows the
        // limit mark.
        Assert.Equal((true, false, false), (Get<Transform>(covers[0], "SoldOutTrans").gameObject.activeSelf, Get<Transform>(covers[1], "SoldOutTrans").gameObject.activeSelf, Get<Transform>(covers[1], "LimitTrans").gameObject.activeSelf));
        Assert.True(Get<Transform>(covers[2], "LimitTrans").gameObject.activeSelf);
        // Entry 1 has one trump icon child named Trump501; entries 0 and 2 have none.
        Assert.Equal(("Trump501", 0, 0), (Get<Component>(items[1], "_trumpIcon").transform.GetChild(0).name,
            Get<Component>(items[0], "_trumpIcon").transform.childCount, Get<Component>(items[2], "_trumpIcon").transform.childCount));

        items[1].OnClick(new GameObject("Image_BGBtn"));
        Assert.Equal("法宝:释放后全体攻击提升10%,持续10秒", TextOf(form, "_detailText"));
        items[1].OnClick(new GameObject("Button"));
        Engine.Step();
        Assert.Contains("[SDK] pay(\"" + PayControl.PayOrderID + "\", \"神秘法宝\", 68, ", Output.ToString());

        // Reporting the payment makes the server mark the bought entry, index 1 in its list, as
        // sold out.
        PayControl.Instance.paySuccess(PayControl.PayOrderID);
        Engine.Step();
        Assert.True((bool)Server.Player["mysteryShop"][1]["soldOut"]);
    }

    [Fact]
    public void MysteryShopHidesTheCoversOfUnusedCards()
    {
        // With a single shop entry, only the first of the three covers stays active.
        Server.Player["mysteryShop"] = JsonMapper.ToObject("[{\"id\": 2, \"soldOut\": false, \"type\": 1}]");
        var form = Show<UIMysteryShopForm>(UIFormId.UIMysteryShopForm);
        Engine.Step();
        MysteryItemCover[] covers = Get<MysteryItemCover[]>(form, "_covers");
        Assert.Equal((true, false, false), (covers[0].gameObject.activeSelf, covers[1].gameObject.activeSelf, covers[2].gameObject.activeSelf));
    }
}
