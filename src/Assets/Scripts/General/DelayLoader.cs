/*
 * After _delay seconds from Awake, loads the asset at _loadPath through ResourcesManager and
 * parents it here, keeping its local values. It then removes only this component.
 */
using UnityEngine;

namespace Assets.Scripts.General
{
    public class DelayLoader : MonoBehaviour
    {
        [SerializeField]
        private string _loadPath;

        [SerializeField]
        [Range(0.1f,30f)]
        private float _delay = 1.0f;

        private void Awake()
        {
            Invoke("LoadAsset",_delay);
        }

        private void LoadAsset()
        {
            Transform tmpGo = MonoBehaviourSingleton<ResourcesManager>.Instance.LoadAsset<Transform>(_loadPath,false);
            tmpGo.SetParent(transform,false);
            Destroy(this);
        }
    }
}
