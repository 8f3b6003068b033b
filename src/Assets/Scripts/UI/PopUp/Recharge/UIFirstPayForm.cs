/*
 * Lists the first purchase offers by ascending config id on the fixed card slots and starts a
 * FirstPay order when a card is bought, blocking this form's touch until the pay callback returns.
 */
using System.Linq;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using UnityEngine;

namespace Assets.Scripts.UI.PopUp.Recharge
{
    /// <summary>
    /// The first purchase offers, one card each; buying one orders it with the FirstPay pay type.
    /// </summary>
    public class UIFirstPayForm : BaseForm
    {
        [SerializeField]
        private PayFirstItem[] _payItems;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            // Sorted so each card keeps its slot: ids {5, 2} with three cards give card 0 id 2,
            // card 1 id 5 and card 2 hidden; ids past the last card are not shown.
            int[] ids = FirstPayConfig.GetKeys().OrderBy(id => id).ToArray();
            for (int i = 0; i < _payItems.Length; i++)
            {
                _payItems[i].gameObject.SetActive(i < ids.Length);
                if (i < ids.Length)
                {
                    _payItems[i].InitItem(ids[i]);
                }
            }
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            if (button.name == "Close")
            {
                CloseForm();
            }
        }

        public void ClickBuy(int id)
        {
            if (PayControl.CANCLICK)
            {
                PayObserver.PayStart();
                // Touch is turned back on in the pay callback, before the order result is handled.
                DisableFormTouch();
                FirstPayConfig config = FirstPayConfig.Get(id);
                MonoBehaviourSingleton<PayControl>.Instance.CheckPayForUseType(PayType.FirstPay, id, (code, json) =>
                {
                    EnableFormTouch();
                    MonoBehaviourSingleton<PayControl>.Instance.PayOrderBack(code, json, config.Name);
                }, string.Format(GameConst.StringPayTip, config.Price), config.Price);
            }
        }
    }
}
