/*
 * Shows a payment-channel picker for one product and starts an order on the channel the player
 * taps. OnFormShow takes a pay type and an item id. ShowForm combines them into a PayProductConfig
 * id and fills in the name and price. The AliPay or WxPay button records the channel and calls
 * CreatePayOrder, which asks PayControl to check the order. GetPayBack then either hands the reply
 * to GoToPay and closes the form, or shows the error and closes the pay observer.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.Tips;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Audio;
using LitJson;
using Beebyte.Obfuscator;
namespace Assets.Scripts.UI.PopUp.Recharge
{
    [DisableObfuscation(ExcludeParameters = true)]
    public class UIPayListForm : BaseForm
    {
        [SerializeField]
        private Text _payNameText;
        [SerializeField]
        private Text _payPriceText;

        /// <summary>
        /// Set by the AliPay or WxPay button just before CreatePayOrder runs, and passed to both
        /// the order check and GoToPay.
        /// </summary>
        private PayChannelType _choiceChannelType;
        /// <summary>
        /// Loaded by ShowForm; CreatePayOrder and GetPayBack read it, so they depend on the form
        /// having shown with a valid config.
        /// </summary>
        private PayProductConfig _payProductConfig;

        private int _payItemId;
        private PayType _currentPayType;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            // Expects param[0] to be a PayType and param[1] an int item id; with no params the
            // form closes with a failure tip.
            if (param.Length > 0)
            {
                _currentPayType = (PayType)param[0];
                _payItemId = (int)param[1];

                ShowForm();
            }
            else
            {
                ErrorCloseForm();
                Debug.LogError("UIPayListForm 参数错误");
            }
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            switch (button.name)
            {
                case "Close":
                    CloseForm();
                    break;
                case "AliPay":
                    _choiceChannelType = PayChannelType.AliPay;
                    CreatePayOrder();
                    break;
                case "WxPay":
                    _choiceChannelType = PayChannelType.WxPay;
                    CreatePayOrder();
                    break;
            }
        }

        public void CreatePayOrder()
        {
            // While PayControl.CANCLICK is false, the button press does nothing at all.
            if (PayControl.CANCLICK)
            {
                PayObserver.PayStart();
                // Touch stays disabled until GetPayBack re-enables it.
                DisableFormTouch();
                // Integer division truncates, so a configured price of 650 gives 6, which is used
                // in the tip text and as the amount.
                int payCan = _payProductConfig.Price / 100;

                MonoBehaviourSingleton<PayControl>.Instance.CheckPayForUseType(_currentPayType, _payItemId, (code, json) =>
                {
                    GetPayBack(code, json);
                }, string.Format(GameConst.StringPayTip, payCan), payCan,_choiceChannelType);
            }
        }

        private void GetPayBack(int code, JsonData jsonStr)
        {
            // Touch is re-enabled before branching, so the form is usable again after both success
            // and failure.
            EnableFormTouch();
            if (code == 0)
            {
                MonoBehaviourSingleton<SoundManager>.Instance.PlaySound(SoundList.BuyDiamonds);

                // json 解析处理
                PayControl.PayOrderID = jsonStr[0].ToString();

                MonoBehaviourSingleton<PayControl>.Instance.GoToPay(jsonStr, _payProductConfig.Title, _choiceChannelType);
                CloseForm();
            }
            else
            {
                ErrorCode.PayErrorTips(code);
                PayObserver.PayClose();
            }
        }

        private void ErrorCloseForm()
        {
            CloseForm();
            MonoBehaviourSingleton<TipControl>.Instance.Tip_One("获取订单数据失败,请稍后再试");
        }

        private void ShowForm()
        {
            // The config id packs the pay type into the thousands, e.g. pay type value 2 with item
            // 5 gives id 2005.
            int id = (int)_currentPayType * 1000 + _payItemId;
            _payProductConfig = PayProductConfig.Get(id);
            if (_payProductConfig != null)
            {
                _payNameText.text = _payProductConfig.Title;
                _payPriceText.text = (_payProductConfig.Price / 100).ToString();
            }
            else
            {
                ErrorCloseForm();
            }
        }
    }
}
