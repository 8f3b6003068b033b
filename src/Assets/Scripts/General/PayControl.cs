using System;
using System.IO;
using Assets.Scripts.Audio;
using Assets.Scripts.Channel;
using Assets.Scripts.Core.Manager;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.General
{
    /// <summary>
    /// Holds the channel SDK object (jaro), created when this wakes, and the calls made through it.
    /// </summary>
    public class PayControl : MonoBehaviourSingleton<PayControl>
    {
        public static AndroidJavaObject jaro;
        public static UserPayType UserType = UserPayType.Normal;
        public static bool CANCLICK = true;
        public static string PayOrderID = string.Empty;
        /// <summary>Free bytes where the script file goes (see RefreshSdCardSize).</summary>
        public static long SdCardSize;
        /// <summary>The SDK's storage folder; empty when the SDK gives none (persistentDataPath is used).</summary>
        public static string ExternalFilePath = string.Empty;

        protected override void Awake()
        {
            base.Awake();
            jaro = new AndroidJavaObject("com.game.sdk.PayControl");
        }

        public string GetSignAtures()
        {
            return jaro.Call<string>("getSignatures");
        }

        public void CheckCanEnterServer(string serverName, string serverId)
        {
            jaro.Call("checkCanEnterServer", serverName, serverId);
        }

        /// <summary>
        /// Asks the server for an order of the product and calls back with its answer
        /// ([order id, price, order]).
        /// </summary>
        public void CheckPayForUseType(PayType payType, int itemId, Action<int, JsonData> callBack, string tip, int price, PayChannelType payChannelType = PayChannelType.None)
        {
            Debug.Log(tip);
            MonoBehaviourSingleton<ConnectServer>.Instance.CreatePayOrder(payType, itemId, payChannelType, callBack);
        }

        public void GoToPay(JsonData data, string name, PayChannelType payChannelType = PayChannelType.None)
        {
            ChannelPayControl.Instance.CheckChannelPay(data, name, payChannelType);
        }

        /// <summary>
        /// The server's answer to an order: on 0 the order goes to the channel pay, otherwise the
        /// pay error tip shows and the payment in progress ends.
        /// </summary>
        public void PayOrderBack(int code, JsonData order, string payName)
        {
            if (code == 0)
            {
                MonoBehaviourSingleton<SoundManager>.Instance.PlaySound(SoundList.BuyDiamonds);
                PayOrderID = order[0].ToString();
                GoToPay(order, payName);
            }
            else
            {
                ErrorCode.PayErrorTips(code);
                PayObserver.PayClose();
            }
        }

        /// <summary>
        /// The SDK's answer for a payment that went through: the server confirms the order and
        /// what it credits is applied.
        /// </summary>
        public void paySuccess(string orderId)
        {
            MonoBehaviourSingleton<ConnectServer>.Instance.ConfirmPay(orderId, (code, data) =>
            {
                if (code == 0)
                {
                    MonoBehaviourSingleton<InventoryManager>.Instance.AddItemByJson(data["items"], true);
                    MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerVip = (int)data["vip"];
                }
                else
                {
                    ErrorCode.PayErrorTips(code);
                }
                PayObserver.PayClose();
            });
        }

        public void RefreshSdCardSize()
        {
            string path = string.IsNullOrEmpty(ExternalFilePath) ? Application.persistentDataPath : ExternalFilePath;
            SdCardSize = new DriveInfo(Path.GetFullPath(path)).AvailableFreeSpace;
        }

        /// <summary>The SDK restarts the app; the running one quits.</summary>
        public void RestartApplication()
        {
            jaro.Call("restartApplication");
            Application.Quit();
        }
    }
}
