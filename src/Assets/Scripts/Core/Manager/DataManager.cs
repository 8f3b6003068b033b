using System;
using System.Linq;
using Assets.Scripts.Core.Data;
using Assets.Scripts.General;
using Common;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Holds the game's data: the config tables, loaded when it wakes, and the player's data.
    /// </summary>
    public class DataManager : MonoBehaviourSingleton<DataManager>
    {
        /// <summary>The server's day starts at midnight Beijing time (UTC+8).</summary>
        public const long ServerDayOffsetSeconds = 8 * 3600;

        public PlayerServerData PlayerData = new PlayerServerData();

        /// <summary>Raised when a server time of a later day than the last one seen comes in.</summary>
        public event Action OnNewDay;

        private long _serverDay = -1;

        /// <summary>The last stage of the game.</summary>
        public int MaxLevel
        {
            get { return StageConfig.GetKeys().Max(); }
        }

        protected override void Awake()
        {
            base.Awake();
            ConfigManager.LoadAll();
        }

        /// <summary>Takes the server time (unix seconds) that each server reply carries.</summary>
        public void SetServerTime(long serverTime)
        {
            long day = (serverTime + ServerDayOffsetSeconds) / 86400;
            bool newDay = _serverDay >= 0 && day > _serverDay;
            if (day > _serverDay)
            {
                _serverDay = day;
            }
            if (newDay && OnNewDay != null)
            {
                OnNewDay();
            }
        }
    }
}
