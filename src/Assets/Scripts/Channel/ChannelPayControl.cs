/*
 * Routes a pay response either to an immediate success for a pending beta payment or to the
 * channel SDK's pay call. CheckChannelPay first updates the player's beta pay amount from the
 * response and then checks the two static beta flags. When both flags are set, it clears them and
 * reports PayControl.PayOrderID as paid. Otherwise it reads the order object at index 2 and passes
 * its fields to CheckUserPay. CheckUserPay marks the order paid for WightList users and forwards
 * everything else to AndroidPay.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI.Tips;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.Channel
{
    public class ChannelPayControl : MonoBehaviourSingleton<ChannelPayControl>
    {
        public static bool IsBetaPay = false;
        public static bool IsCanBetaPay = false;

        public void CheckChannelPay(JsonData payJsonData, string payName, PayChannelType payChannelType = PayChannelType.None)
        {
            DataManager.Instance.PlayerData.UpdateBetaPayAmount(payJsonData);
            if (IsBetaPay && IsCanBetaPay)
            {
                // Clearing both flags sends the next payment down the channel path unless the
                // flags are set again.
                IsBetaPay = false;
                IsCanBetaPay = false;
                PayControl.Instance.paySuccess(PayControl.PayOrderID);
                // After a beta payment, a free amount below 6 is reset to 0 and a tip is shown.
                // For example, 5 becomes 0, while 6 or more is left unchanged.
                if (DataManager.Instance.PlayerData.PayFreeAmount < 6)
                {
                    DataManager.Instance.PlayerData.PayFreeAmount = 0;
                    TipControl.Instance.Tip_One(GameConst.StringBetaPlayerTipPay, false);
                }
            }
            else
            {
                // The response needs at least three elements: elements 0 and 1 go to the SDK and
                // element 2 holds the order. Null or shorter data is logged and the pay UI is
                // closed.
                if (payJsonData != null && payJsonData.Count > 2)
                {
                    JsonData orderData = payJsonData[2];
                    if (orderData != null)
                    {
                        ChannelControl.ChannelPay pay = new ChannelControl.ChannelPay();
                        // sign, base and orderId fall back to empty strings when absent. info is
                        // read directly and passed on as re-serialized JSON text.
                        pay.sign = orderData.Keys.Contains("sign") ? orderData["sign"].ToString() : string.Empty;
                        pay.baseInfo = orderData.Keys.Contains("base") ? orderData["base"].ToString() : string.Empty;
                        pay.info = orderData["info"];
                        pay.orderId = orderData.Keys.Contains("orderId") ? orderData["orderId"].ToString() : string.Empty;
                        CheckUserPay(payJsonData, payName, pay.sign, pay.baseInfo, pay.info.ToJson(), pay.orderId, payChannelType);
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("Channel Pay Data illegal: " + ServerData.channelType + " Pay Data  : " + payJsonData.ToJson());
                        PayObserver.PayClose();
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("Channel Pay Data illegal: " + ServerData.channelType);
                    PayObserver.PayClose();
                }
            }
        }

        private void CheckUserPay(JsonData jsonStr, string payName, string payReqSign, string orderBase, string orderInfo, string orderPayId, PayChannelType payChannelType = PayChannelType.None)
        {
            switch (PayControl.UserType)
            {
                default:
                    {
                        AndroidPay(jsonStr, payName, payReqSign, orderBase, orderInfo, orderPayId, payChannelType);
                    }
                    break;

                case UserPayType.WightList:
                    {
                        PayControl.Instance.paySuccess(PayControl.PayOrderID);
                    }
                    break;
            }
        }

        private void AndroidPay(JsonData jsonStr, string payName, string payReqSign, string orderBase, string orderInfo, string orderPayId, PayChannelType payChannelType = PayChannelType.None)
        {
            if (ServerData.channelType == ChannelType.GuardAliWx || ServerData.channelType == ChannelType.Preloaded)
            {
                // Element 1 goes through int.Parse, so it must be integer text. Only GuardAliWx
                // and Preloaded receive the pay channel type as an extra int argument.
                PayControl.jaro.Call("pay", jsonStr[0].ToString(), payName, int.Parse(jsonStr[1].ToString()), payReqSign, orderBase, orderInfo, orderPayId, (int)payChannelType);
            }
            else
            {
                if (ServerData.channelType == ChannelType.ThreeKQipa || ServerData.channelType == ChannelType.ThreeKQipaiOS)
                {
                    // For the two 3K channels, the pay UI is closed before the SDK pay call is
                    // made.
                    PayObserver.PayClose();
                }
                PayControl.jaro.Call("pay", jsonStr[0].ToString(), payName, int.Parse(jsonStr[1].ToString()), payReqSign, orderBase, orderInfo, orderPayId);
            }
        }

    }
}
