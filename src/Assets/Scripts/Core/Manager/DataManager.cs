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
        public PlayerServerData PlayerData = new PlayerServerData();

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
    }
}
