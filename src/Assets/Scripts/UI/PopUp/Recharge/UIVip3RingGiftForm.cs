/*
 * Offers the VIP level 3 gift pack: shows its price and rewards and buys it when confirmed.
 * OnFormShow fills the texts and the reward list from VipConfig level 3 and activates the extra
 * objects; OnFormHide deactivates them and recycles the reward items. On confirm, some channel
 * types route through UIPayListForm so the player can choose a payment channel. Other channel
 * types order directly through PayControl, and GetPayBack finishes the payment or reports the
 * error.
 */
using Assets.Scripts.Audio;
using Assets.Scripts.Core.Items;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Beebyte.Obfuscator;
namespace Assets.Scripts.UI.PopUp.Recharge
{
    [DisableObfuscation(ExcludeParameters = true)]
    public class UIVip3RingGiftForm : BaseForm
    {
        public RewardListBar Rewards;

        [SerializeField]
        private Text _buyText;

        [SerializeField]
        private GameObject[] _dynamicGameObjects;

        /// <summary>
        /// Turns the extra scene objects on and off together with the form's show and hide
        /// lifecycle.
        /// </summary>
        private void ActiveDynamicObjects(bool active)
        {
            for (int i = 0; i < _dynamicGameObjects.Length; i++)
            {
                _dynamicGameObjects[i].SetActive(active);
            }
        }

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            ShowForm();
            ActiveDynamicObjects(true);
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            ActiveDynamicObjects(false);
            // Returns the reward entries created by Rewards.Init in ShowForm.
            Rewards.RecycleItems();
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            switch (button.name)
            {
                case "Close":
                    CloseForm();
                    break;
                case "Confirm":
                    ButtonBuyOnClick();
                    break;
            }
        }

        public void ButtonBuyOnClick()
        {
            // For Preloaded and GuardAliWx, the purchase goes through UIPayListForm with
            // PayType.Normal and item 1, where the player picks a channel; every other channel
            // type places the order here directly.
            switch (ServerData.channelType)
            {
                case ChannelType.Preloaded:
                case ChannelType.GuardAliWx:
                    ShowForm(UIFormId.UIPayListForm, PayType.Normal, 1);
                    break;
                default:
                    // Touch is disabled until GetPayBack runs.
                    DisableFormTouch();
                    PayObserver.PayStart();
                    // The amount and the tip use the Pay value of VIP level 3, with no division.
                    int payCan = VipConfig.Get(3).Pay;
                    MonoBehaviourSingleton<PayControl>.Instance.CheckPayForUseType(PayType.Normal, 1, (code, json) =>
                    {
                        GetPayBack(code, json);
                    }, string.Format(GameConst.StringPayTip, payCan), payCan);
                    break;
            }
        }

        private void ShowForm()
        {
            if (_buyText != null)
            {
                // The button text is the VIP 3 Pay value followed by the buy suffix when
                // GameConfig.CheckBuyText is positive, and by the get suffix otherwise.
                _buyText.text = string.Format("{0}{1}",
                    VipConfig.Get(3).Pay,
                    GameConfig.CheckBuyText > 0 ? GameConst.StringPayTextBuy : GameConst.StringPayTextGet
                    );
            }

            Rewards.Init(ItemTransformer.TransformItems(VipConfig.Get(3).Gift));
        }

        private void GetPayBack(int code, JsonData jsonStr)
        {
            EnableFormTouch();
            // On success the first element of the reply is stored as the order id before GoToPay
            // receives the whole reply; PayObserver.PayClose is called only on the failure path.
            if (code == 0)
            {
                CloseForm();
                MonoBehaviourSingleton<SoundManager>.Instance.PlaySound(SoundList.BuyDiamonds);
                // json 解析处理
                PayControl.PayOrderID = jsonStr[0].ToString();


                // The product name passed on comes from PayConfig entry 1, which matches the item
                // id used in the order check.
                MonoBehaviourSingleton<PayControl>.Instance.GoToPay(jsonStr, PayConfig.Get(1).Name);
            }
            else
            {
                ErrorCode.PayErrorTips(code);
                PayObserver.PayClose();
            }
        }
    }
}
