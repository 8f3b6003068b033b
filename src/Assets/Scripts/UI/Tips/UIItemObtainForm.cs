/*
 * Shows which item is lacking and the count needed, both taken from param on each show; only the
 * Close button hides it.
 */
using Assets.Scripts.Core.Items;
using Assets.Scripts.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.Tips
{
    /// <summary>
    /// Shows an item the player lacks and how many are needed; param: [BaseItem, count].
    /// </summary>
    public class UIItemObtainForm : BaseForm
    {
        [SerializeField]
        private Text _itemName;
        [SerializeField]
        private Text _needCount;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            BaseItem item = (BaseItem)param[0];
            _itemName.text = item.ItemName;
            // param[1] may be any object and is shown through ToString, while param[0] must be a
            // BaseItem or the cast throws.
            _needCount.text = param[1].ToString();
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            if (button.name == "Close")
            {
                CloseForm();
            }
        }
    }
}
