using Assets.Scripts.Core.Combat;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Plays the level up effects (missing art: each effect is printed).
    /// </summary>
    public class ParticleManager : MonoBehaviourSingleton<ParticleManager>
    {
        public void ShowParticle(LevelUpType type)
        {
            Debug.Log("[Particle] " + type);
        }
    }
}
