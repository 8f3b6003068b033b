/*
 * Shows the mystery shop the server returns. On show, every card and cover is hidden and touch is
 * blocked while the shop is requested; the reply then fills the cards in order, each with its
 * cover. Tapping a card puts its skill text in the detail line, and buying starts a Mystery order
 * on the card's store row with touch blocked until the pay callback. Hiding the form recycles
 * every card.
 */
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Recharge
{
    /// <summary>
    /// The player's mystery shop as the server gives it: one card with its cover per entry, the
    /// detail of the card tapped, and buying an entry with the Mystery pay type.
    /// </summary>
    public class UIMysteryShopForm : BaseForm
    {
        [SerializeField]
        private MysteryItem[] _items;
        [SerializeField]
        private MysteryItemCover[] _covers;
        [SerializeField]
        private Text _detailText;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            _detailText.text = string.Empty;
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].gameObject.SetActive(false);
                // _covers is indexed by the card index, so it needs at least as many entries as
                // _items.
                _covers[i].gameObject.SetActive(false);
            }
            DisableFormTouch();
            MonoBehaviourSingleton<ConnectServer>.Instance.GetMysteryShop(GetShopBack);
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].Recycle();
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

        public void ShowItemDetail(MysteryItem item)
        {
            _detailText.text = item._mysteryData.MysteryStoreData.SkillDetailDesc;
        }

        public void ButtonBuyOnClick(MysteryData mysteryData)
        {
            if (PayControl.CANCLICK)
            {
                PayObserver.PayStart();
                DisableFormTouch();
                // The store row is captured so the callback can name the bought item.
                MysteriousStoreConfig config = mysteryData.MysteryStoreData;
                MonoBehaviourSingleton<PayControl>.Instance.CheckPayForUseType(PayType.Mystery, config.Id, (code, json) =>
                {
                    EnableFormTouch();
                    MonoBehaviourSingleton<PayControl>.Instance.PayOrderBack(code, json, config.Name);
                }, string.Format(GameConst.StringPayTip, config.Price), config.Price);
            }
        }

        /// <summary>Each entry is {"id": store row, "soldOut", "type"}; entries beyond the cards are not shown.</summary>
        private void GetShopBack(int code, JsonData data)
        {
            // Touch is restored before the code check, so an error reply leaves the form usable.
            EnableFormTouch();
            if (code != 0)
            {
                ErrorCode.ErrorTip(code);
                return;
            }
            // Example: eight cards and ten entries fill cards 0-7; three entries leave cards 3-7
            // hidden from OnFormShow.
            for (int i = 0; i < data.Count && i < _items.Length; i++)
            {
                var mysteryData = new MysteryData
                {
                    MysteryStoreData = MysteriousStoreConfig.Get((int)data[i]["id"]),
                    SoldOut = (bool)data[i]["soldOut"],
                    Type = (MysteryType)(int)data[i]["type"],
                };
                // An entry whose id gives no store row is skipped, so its card and cover stay
                // hidden while later entries keep their own slots.
                if (mysteryData.MysteryStoreData != null)
                {
                    _items[i].Init(mysteryData, _covers[i]);
                    _covers[i].gameObject.SetActive(true);
                }
            }
        }
    }
}
