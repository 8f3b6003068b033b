/*
 * Displays the VIP level 6 gift pack and its rewards. The confirm button sends the player to the
 * pay page instead of buying here. Extra scene objects are active while the form is shown or
 * uncovered, and inactive after it hides.
 */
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
    public class UIVip6TrumpGiftForm : BaseForm
    {
        public RewardListBar Rewards;
        [SerializeField]
        private Text _buyText;
        [SerializeField]
        private GameObject[] _dynamicGameObject;

        /// <summary>
        /// Every config lookup in this form uses VIP level 6.
        /// </summary>
        private const int VipIndex = 6;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            ShowForm();
            CheckDynamicGameObject(true);
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            Rewards.RecycleItems();
            CheckDynamicGameObject(false);
        }

        /// <summary>
        /// Re-activates the extra objects when the form becomes the visible one again.
        /// </summary>
        public override void OnFormDiscover()
        {
            base.OnFormDiscover();
            CheckDynamicGameObject(true);
        }

        private void CheckDynamicGameObject(bool show)
        {
            for (int i = 0; i < _dynamicGameObject.Length; i++)
            {
                _dynamicGameObject[i].SetActive(show);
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
                case "Confirm":
                    // Navigation only: no order is created, and the form stays open.
                    SingletonObject<UIGotoManager>.Instance.ShowForm(GoToPage.PayPage);
                    break;
            }
        }

        private void ShowForm()
        {
            if (_buyText != null)
            {
                // The Pay value of level 6 followed by the buy or get suffix, chosen by whether
                // GameConfig.CheckBuyText is positive.
                _buyText.text = string.Format("{0}{1}",
                    VipConfig.Get(VipIndex).Pay,
                    GameConfig.CheckBuyText > 0 ? GameConst.StringPayTextBuy : GameConst.StringPayTextGet
                    );
            }

            Rewards.Init(ItemTransformer.TransformItems(VipConfig.Get(VipIndex).Gift));
        }
    }
}
