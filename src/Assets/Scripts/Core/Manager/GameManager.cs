using System;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Keeps the game mode (the normal stage run or a boss fight) and the one fight request that
    /// may be pending; OnGameModeChanged is raised on each change of mode.
    /// </summary>
    public class GameManager : MonoBehaviourSingleton<GameManager>
    {
        public event Action OnGameModeChanged;

        private GameMode _gameMode = GameMode.LevelNormal;
        private bool _requestingFight;

        public int BossStageId { get; private set; }

        public bool IsInGameMode(GameMode gameMode)
        {
            return _gameMode == gameMode;
        }

        /// <summary>No change while a fight request is pending; toNormal also allows leaving a boss fight.</summary>
        public bool CanChangeMode(bool toNormal = false)
        {
            return !_requestingFight && (toNormal || _gameMode == GameMode.LevelNormal);
        }

        public void RequestFight()
        {
            _requestingFight = true;
        }

        public void RequestFightBack()
        {
            _requestingFight = false;
        }

        public void JumpChallengeBoss(int stageId)
        {
            BossStageId = stageId;
            SetGameMode(GameMode.LevelBoss);
        }

        public void SetGameMode(GameMode gameMode)
        {
            _gameMode = gameMode;
            Debug.Log("[Game] mode " + gameMode + (gameMode == GameMode.LevelBoss ? " stage " + BossStageId : ""));
            if (OnGameModeChanged != null)
            {
                OnGameModeChanged();
            }
        }
    }
}
