using System;
using System.Collections.Generic;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Loads the monsters' model prefabs ("Models/Monster&lt;MonsterSrc&gt;") ahead of showing them and
    /// keeps them by monster id.
    /// </summary>
    public class EnemyManager : MonoBehaviourSingleton<EnemyManager>
    {
        private readonly Dictionary<int, GameObject> _models = new Dictionary<int, GameObject>();

        public void PreloadBoss(int monsterId, Action<int> callBack)
        {
            Preload(monsterId, callBack);
        }

        public void PreloadEnemy(int monsterId, Action<int> callBack)
        {
            Preload(monsterId, callBack);
        }

        /// <summary>The monster's model prefab, loaded on first use; null for an unknown monster.</summary>
        public GameObject GetModel(int monsterId)
        {
            GameObject model;
            if (!_models.TryGetValue(monsterId, out model))
            {
                MonsterConfig config = MonsterConfig.Get(monsterId);
                if (config == null)
                {
                    return null;
                }
                model = Resources.Load<GameObject>("Models/Monster" + config.MonsterSrc);
                _models[monsterId] = model;
            }
            return model;
        }

        private void Preload(int monsterId, Action<int> callBack)
        {
            if (GetModel(monsterId) != null && callBack != null)
            {
                callBack(monsterId);
            }
        }
    }
}
