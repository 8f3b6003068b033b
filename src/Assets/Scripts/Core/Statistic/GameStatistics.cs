using UnityEngine;

namespace Assets.Scripts.Core.Statistic
{
    /// <summary>
    /// Counts the monsters killed on the game clock since the count started.
    /// </summary>
    public class GameStatistics
    {
        private int _kills;
        private float _startTime;

        public GameStatistics()
        {
            Restart();
        }

        /// <summary>Kills per hour since the count started; none before any game time has passed.</summary>
        public float VelocityPerHour
        {
            get
            {
                float seconds = Time.time - _startTime;
                return seconds > 0f ? _kills * 3600f / seconds : 0f;
            }
        }

        public void AddKill()
        {
            _kills++;
        }

        /// <summary>Starts the count again from now.</summary>
        public void Restart()
        {
            _kills = 0;
            _startTime = Time.time;
        }
    }
}
