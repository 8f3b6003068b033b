using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.Customs
{
    /// <summary>
    /// An item's icon and count; a bag item shows the amount owned.
    /// </summary>
    public class PureItemIcon : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Text _count;

        public void Init(BaseItem item)
        {
            _icon.sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetSprite(item.ItemIconId);
            var consumable = item as ConsumableItem;
            _count.text = (consumable != null ? consumable.CurrentAmount : item.Count).ToString();
        }
    }
}
