using Assets.Scripts.General;
using Common;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Holds the game's data: the config tables, loaded when it wakes.
    /// </summary>
    public class DataManager : MonoBehaviourSingleton<DataManager>
    {
        protected override void Awake()
        {
            base.Awake();
            ConfigManager.LoadAll();
        }
    }
}
