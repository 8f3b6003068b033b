using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;

namespace Assets.Scripts.Core.Player
{
    /// <summary>
    /// The player's hero: level (reborn level * 10000 + level), exp and combat power.
    /// </summary>
    public class PlayerController : MonoBehaviourSingleton<PlayerController>
    {
        public int CombatPower = 1000;

        public void SetLevelAndExp(int level, long exp)
        {
            DataManager.Instance.PlayerData.PlayerLevel = level;
            DataManager.Instance.PlayerData.PlayerExp = exp;
        }
    }
}
