using Assets.Scripts.Core.Statistic;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// The run of the player's current stage: the monsters killed on it, which must reach the
    /// stage's NeedKill before its boss can be challenged.
    /// </summary>
    public class LevelManager : MonoBehaviourSingleton<LevelManager>
    {
        private int _stageId;
        private int _kills;

        private int CurrentStageId
        {
            get { return DataManager.Instance.PlayerData.PlayerLevelId % 10000; }
        }

        /// <summary>Kills on the current stage; a new stage starts from none.</summary>
        public int Kills
        {
            get { return _stageId == CurrentStageId ? _kills : 0; }
        }

        /// <summary>A monster of the stage run was killed.</summary>
        public void AddKill()
        {
            _kills = Kills + 1;
            _stageId = CurrentStageId;
            SingletonObject<GameStatistics>.Instance.AddKill();
        }

        public bool IsLevelProgressComplete()
        {
            StageConfig stage = StageConfig.Get(CurrentStageId);
            return stage != null && Kills >= stage.NeedKill;
        }

        /// <summary>
        /// Back to the stage run after a boss fight; after a loss (failed) the kills are kept so the
        /// boss can be challenged again, after a win the run starts over.
        /// </summary>
        public void ContinueGame(bool failed = false)
        {
            if (!failed)
            {
                _kills = 0;
            }
            GameManager gameManager = MonoBehaviourSingleton<GameManager>.Instance;
            if (!gameManager.IsInGameMode(GameMode.LevelNormal))
            {
                gameManager.SetGameMode(GameMode.LevelNormal);
            }
            Debug.Log("[Level] continue stage " + CurrentStageId + ", kills " + Kills);
        }
    }
}
