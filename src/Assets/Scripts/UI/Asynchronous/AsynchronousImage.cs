using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.Asynchronous
{
    /// <summary>
    /// An image whose sprite is set by icon id.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class AsynchronousImage : MonoBehaviour
    {
        public void SetImage(int id)
        {
            GetComponent<Image>().sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetSprite(id);
        }
    }
}
