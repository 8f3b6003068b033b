/*
 * Keeps at most one enemy model on the UI stage: each show call destroys the current model,
 * instantiates the prefab EnemyManager returns for the id as a child of this object, and logs it;
 * an id without a prefab leaves the stage empty.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.UI.ModelStage
{
    /// <summary>
    /// The stage the UI renders models on: one monster or boss at a time, a child of this object.
    /// </summary>
    public class ModelMaker : MonoBehaviourSingleton<ModelMaker>
    {
        private GameObject _model;

        public void ShowBossModel(int monsterId)
        {
            ShowModel(monsterId, "boss");
        }

        public void ShowMonster(int monsterId)
        {
            ShowModel(monsterId, "monster");
        }

        public void DestoryMonster()
        {
            if (_model)
            {
                Destroy(_model);
            }
            // Cleared even when the model was already destroyed elsewhere, so later checks see no
            // model.
            _model = null;
        }

        private void ShowModel(int monsterId, string kind)
        {
            DestoryMonster();
            GameObject prefab = MonoBehaviourSingleton<EnemyManager>.Instance.GetModel(monsterId);
            if (prefab == null)
            {
                return;
            }
            _model = Instantiate(prefab);
            _model.transform.SetParent(transform, false);
            Debug.Log("[Model] " + kind + " " + MonsterConfig.Get(monsterId).MonsterName + " (" + _model.name + ")");
        }
    }
}
