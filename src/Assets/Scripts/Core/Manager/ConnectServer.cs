/*
 * Wraps the game server's HTTP API. Each public method names an action and its arguments, Send
 * serialises them, and the Post coroutine makes the request and calls the caller's callback
 * exactly once, after a reply or a failure. Request headers join UseJsonData's login headers with
 * any fight token set here, and the fight token wins on a clash. When a reply holds a time field,
 * it updates DataManager's server time before the callback runs. Because requests run as
 * coroutines on this component, callbacks arrive on later frames, never during the call that
 * started them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Core.Data;
using Assets.Scripts.General;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Sends each request to the game server as a POST to address/action with a JSON array of its
    /// arguments, and calls back with the reply's code and data. A failed connection calls back
    /// with NetErrorCode.
    /// </summary>
    public class ConnectServer : MonoBehaviourSingleton<ConnectServer>
    {
        /// <summary>
        /// Callbacks receive this code, with null data, when the connection fails or the reply
        /// cannot be read.
        /// </summary>
        public const int NetErrorCode = -1;

        /// <summary>
        /// Once set, the fight token stays and goes with every later request, the login included.
        /// </summary>
        private readonly Dictionary<string, string> _fightHeaders = new Dictionary<string, string>();

        public void Login(byte[] body, Action<int, JsonData> callBack)
        {
            // The login body is sent as given, not wrapped in an argument array like Send's
            // requests.
            StartCoroutine(Post("login", body, callBack));
        }

        public void Send(string action, Action<int, JsonData> callBack, params object[] args)
        {
            JsonData body = new JsonData();
            body.SetJsonType(JsonType.Array);
            foreach (object arg in args)
            {
                // JsonData arguments are added as they are, null becomes JSON null, and other
                // values are wrapped. For example, Send("useItem", cb, 31, 2) posts [31,2].
                body.Add(arg as JsonData ?? (arg == null ? null : new JsonData(arg)));
            }
            StartCoroutine(Post(action, Encoding.UTF8.GetBytes(body.ToJson()), callBack));
        }

        private IEnumerator Post(string action, byte[] body, Action<int, JsonData> callBack)
        {
            // The headers are copied, so adding the fight token never changes the shared
            // LoginHeader dictionary.
            var headers = new Dictionary<string, string>(UseJsonData.LoginHeader);
            foreach (var header in _fightHeaders)
            {
                headers[header.Key] = header.Value;
            }
            WWW www = new WWW(UseJsonData.Instance._ServerContext.ServerAddress + "/" + action, body, headers);
            yield return www;
            // These starting values remain unless a reply is read: code stays NetErrorCode, data
            // stays null, and a serverTime of -1 skips the time update.
            int code = NetErrorCode;
            JsonData data = null;
            long serverTime = -1;
            if (string.IsNullOrEmpty(www.error))
            {
                try
                {
                    JsonData reply = JsonMapper.ToObject(www.text);
                    code = (int)reply["code"];
                    data = reply["data"];
                    // A reply missing code or data throws inside the try and is logged, leaving
                    // the error code. A missing time leaves serverTime at -1.
                    serverTime = reply.Keys.Contains("time") ? long.Parse(reply["time"].ToString()) : -1;
                }
                catch (Exception e)
                {
                    Debug.LogError(action + " bad reply: " + e.Message);
                }
            }
            else
            {
                Debug.LogError(action + " failed: " + www.error);
            }
            if (serverTime >= 0)
            {
                MonoBehaviourSingleton<DataManager>.Instance.SetServerTime(serverTime);
            }
            // The callback runs on every path: success, bad reply and connection error.
            callBack(code, data);
        }

        public void SetFightHeaders(string token)
        {
            // A new token replaces the previous one.
            _fightHeaders["fight"] = token;
        }

        public void GetServerTime(Action<int, JsonData> callBack)
        {
            Send("serverTime", callBack);
        }

        public void GetPayInFo(PayInfoType type, Action<int, JsonData> callBack)
        {
            Send("payInfo", callBack, (int)type);
        }

        public void CreatePayOrder(PayType payType, int itemId, PayChannelType payChannelType, Action<int, JsonData> callBack)
        {
            // Enum arguments are sent as their int values, in the order pay type, item id,
            // channel.
            Send("payOrder", callBack, (int)payType, itemId, (int)payChannelType);
        }

        public void ConfirmPay(string orderId, Action<int, JsonData> callBack)
        {
            Send("payConfirm", callBack, orderId);
        }

        public void GetMysteryShop(Action<int, JsonData> callBack)
        {
            Send("mysteryShop", callBack);
        }

        public void GetStageEnter(int stageId, Action<int, JsonData> callBack)
        {
            Send("stageEnter", callBack, stageId);
        }

        public void GetFightBoss(int levelId, int wave, JsonData fightData, Action<int, JsonData> callBack)
        {
            Send("fightBoss", callBack, levelId, wave, fightData);
        }

        public void GetRebornConditions(Action<int, JsonData> callBack)
        {
            Send("rebornConditions", callBack);
        }

        public void GetBagUseItem(int itemId, int count, Action<int, JsonData> callBack)
        {
            Send("useItem", callBack, itemId, count);
        }

        public void RebornCommit(Action<int, JsonData> callBack)
        {
            Send("rebornCommit", callBack);
        }

        public void GetRecoveryData(Action<int, JsonData> callBack)
        {
            Send("recoveryList", callBack);
        }

        public void Recovery(int index, int costType, Action<int, JsonData> callBack)
        {
            Send("recovery", callBack, index, costType);
        }

        public void GetServerCodeVersion(Action<int, JsonData> callBack)
        {
            Send("codeVersion", callBack);
        }
    }
}
