/*
 * Shows one trump icon by replacing every child of this object with a new Image whose sprite
 * SpriteManager gives for the id.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Trump
{
    /// <summary>
    /// Holds the icon of one trump, shown as a child image.
    /// </summary>
    public class TrumpHub : MonoBehaviour
    {
        public void SetTrump(int id)
        {
            ClearChild();
            var icon = new GameObject("Trump" + id);
            icon.transform.SetParent(transform, false);
            icon.AddComponent<Image>().sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetSprite(id);
        }

        public void ClearChild()
        {
            // Removes all children, not just icons made by SetTrump.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
