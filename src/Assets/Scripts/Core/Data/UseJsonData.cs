/*
 * Holds the server settings and the login headers that later requests carry. Awake parses the
 * Settings resource into a ServerContext and sets the global channel type. LoginServer then posts
 * the login body. OnLoginBack stores the token and ids, fills the inventory and player data, and
 * finally starts the script version check against the configured server.
 */
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.DllUpdate;
using Assets.Scripts.General;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.Core.Data
{
    /// <summary>
    /// Reads the settings when it wakes and logs in to the game server with the channel's login body.
    /// </summary>
    public class UseJsonData : MonoBehaviourSingleton<UseJsonData>
    {
        /// <summary>
        /// A shared static: ConnectServer.Post copies it into the headers of every request, so the
        /// values stored here go with all later calls.
        /// </summary>
        public static Dictionary<string, string> LoginHeader = new Dictionary<string, string>();

        public ServerContext _ServerContext;

        protected override void Awake()
        {
            base.Awake();
            _ServerContext = JsonMapper.ToObject<ServerContext>(Resources.Load<TextAsset>("Settings").text);
            // Enum.Parse throws when the settings name a channel type that does not exist.
            ServerData.channelType = (ChannelType)System.Enum.Parse(typeof(ChannelType), _ServerContext.ChannelType);
        }

        public void LoginServer()
        {
            // When no channel login has been set yet, the body carries only the channel number.
            ChannelControl.ChannelLogin login = ChannelControl.channelLogin ?? new ChannelControl.ChannelLogin { channel = (int)ServerData.channelType };
            // serverId is stored before the request, so the login call itself already sends it.
            LoginHeader["serverId"] = _ServerContext.GetRealCurrnetId().ToString();
            ConnectServer.Instance.Login(Encoding.UTF8.GetBytes(JsonMapper.ToJson(login)), OnLoginBack);
        }

        private void OnLoginBack(int code, JsonData data)
        {
            if (code != 0)
            {
                // On failure nothing is stored and no later step runs.
                Debug.LogError("Login failed, code = " + code);
                return;
            }
            PlayerServerData player = DataManager.Instance.PlayerData;
            // The token is stored first, so requests started by the steps below already carry it.
            LoginHeader["token"] = data["token"].ToString();
            ServerData.gameUseID = long.Parse(data["id"].ToString());
            ServerData.CurrentServerID = _ServerContext.GetRealCurrnetId().ToString();
            InventoryManager.Instance.SetItems(data["items"]);
            player.Load(data);
            Debug.Log("Logged in as " + player.PlayerName);
            ScriptVersionChecker.Instance.SetServerUrl(_ServerContext.ServerAddress + "/scripts/ScriptsData.lzma");
            ScriptVersionChecker.Instance.CheckCodeVerion();
        }
    }
}
