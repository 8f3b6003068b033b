/*
 * Card for one first-pay offer: InitItem loads the FirstPayConfig by id and shows its icon,
 * description, name and price, and BuyClick passes that id to the open UIFirstPayForm.
 */
using Assets.Scripts.General;
using Assets.Scripts.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Recharge
{
    public class PayFirstItem : MonoBehaviour
    {
        [SerializeField] private Image Icon;

        [SerializeField] private Text infoText;

        [SerializeField] private Text nameText;

        [SerializeField] private Text prieceText;


        private int _firstPayItemId;
        private FirstPayConfig _firstPayConfig;

        public void InitItem(int id)
        {
            _firstPayItemId = id;
            _firstPayConfig = FirstPayConfig.Get(_firstPayItemId);
            Icon.sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetSprite(_firstPayConfig.Icon);
            infoText.text = _firstPayConfig.Desc;
            nameText.text = _firstPayConfig.Name;
            prieceText.text = string.Format(GameConst.StringRecharge,_firstPayConfig.Price);
        }

        public void BuyClick()
        {
            var uiFirstPayForm = MonoBehaviourSingleton<UIManager>.Instance.GetForm(UIFormId.UIFirstPayForm) as UIFirstPayForm;
            // Nothing happens when the form cannot be found or is not a UIFirstPayForm; InitItem
            // must run first so the id is set.
            if (uiFirstPayForm != null)
                uiFirstPayForm.ClickBuy(_firstPayItemId);
        }
    }
}
