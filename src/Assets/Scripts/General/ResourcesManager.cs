using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.General
{
    /// <summary>
    /// Loads assets through Resources.Load, keeping those asked to be cached, and puts a copy in
    /// the scene.
    /// </summary>
    public class ResourcesManager : MonoBehaviourSingleton<ResourcesManager>
    {
        private readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();

        public T LoadAsset<T>(string path, bool cache) where T : Object
        {
            Object asset;
            if (!_cache.TryGetValue(path, out asset))
            {
                asset = Resources.Load<T>(path);
                if (asset == null)
                {
                    Debug.LogError("ResourcesManager can't load " + path);
                    return null;
                }
                if (cache)
                {
                    _cache[path] = asset;
                }
            }
            return Instantiate((T)asset);
        }
    }
}
