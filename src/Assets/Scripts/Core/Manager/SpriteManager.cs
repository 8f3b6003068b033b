using System.Collections.Generic;
using Assets.Scripts.Core.Items;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Gives the sprite of an icon id or of a quality frame (missing art: blank sprites named by id).
    /// </summary>
    public class SpriteManager : MonoBehaviourSingleton<SpriteManager>
    {
        private readonly Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();

        public Sprite GetSprite(int id)
        {
            return Get(id.ToString());
        }

        public Sprite GetQualitySprite(ItemQuality quality)
        {
            return Get("Quality" + quality);
        }

        private Sprite Get(string name)
        {
            Sprite sprite;
            if (!_sprites.TryGetValue(name, out sprite))
            {
                sprite = new Sprite(name);
                _sprites[name] = sprite;
            }
            return sprite;
        }
    }
}
