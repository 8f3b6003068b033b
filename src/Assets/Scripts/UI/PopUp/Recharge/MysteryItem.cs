/*
 * Card in the mystery shop that fills its texts, its cover and an optional trump icon from a
 * MysteryData, then routes its clicks to the shop form. Init looks up UIMysteryShopForm once
 * through UIManager and caches it, and OnClick does nothing until that lookup has found the form.
 * Recycle clears the icon child when the card is reused.
 */
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Pools;
using Assets.Scripts.General;
using Assets.Scripts.UI.Tips;
using Assets.Scripts.UI.PopUp.Trump;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Recharge
{
    public class MysteryItem : MonoBehaviour
    {
        [SerializeField]
        private MysteryType _itemType;
        [SerializeField]
        private Text _itemName;
        [SerializeField]
        private Text _itemDescibe;
        [SerializeField]
        private Text _originPrice;
        [SerializeField]
        private Text _price;
        [SerializeField] private TrumpHub _trumpIcon;

        public MysteryData _mysteryData;
        private UIMysteryShopForm _parentForm;

        public void Init(MysteryData mysteryData, MysteryItemCover mysteryItemCover)
        {
            if (_parentForm == null)
            {
                _parentForm = (UIMysteryShopForm)MonoBehaviourSingleton<UIManager>.Instance.GetForm(UIFormId.UIMysteryShopForm);
            }
            _mysteryData = mysteryData;
            _itemName.text = _mysteryData.MysteryStoreData.Name;
            _itemDescibe.text = _mysteryData.MysteryStoreData.SkillDesc;
            _originPrice.text = string.Format(GameConst.StringOriginPrice, _mysteryData.MysteryStoreData.OriPrice);
            _price.text = string.Format(GameConst.StringRMB, _mysteryData.MysteryStoreData.Price);
            mysteryItemCover.SetMysteryDes(_mysteryData.MysteryStoreData.Contents);
            // The level lock shows while the player's level is below LevelLimit; the cover writes
            // the limit number either way.
            mysteryItemCover.SetLimitVisible(MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerLevel < _mysteryData.MysteryStoreData.LevelLimit, 
                _mysteryData.MysteryStoreData.LevelLimit);
            mysteryItemCover.SetSoldOutVisible(mysteryData.SoldOut);

            // The card is activated only after all of its texts and cover parts are set.
            gameObject.SetActive(true);

            // Only trump entries get an icon; any other type clears an icon left from an earlier
            // use of this card.
            if (mysteryData.Type == MysteryType.Trump)
            {
                _trumpIcon.SetTrump(mysteryData.MysteryStoreData.TypeId);
            }
            else
            {
                _trumpIcon.ClearChild();
            }
        }

        public void OnClick(GameObject go)
        {
            if (_parentForm == null)
            {
                return;
            }
            switch (go.name)
            {
                // The background opens details for this card, and "Button" buys, which is skipped
                // when no data has been set.
                case "Image_BGBtn":
                    _parentForm.ShowItemDetail(this);
                    break;
                case "Button":
                    if (_mysteryData != null)
                    {
                        _parentForm.ButtonBuyOnClick(_mysteryData);
                    }
                    break;
            }
        }

        public void Recycle()
        {
            _trumpIcon.ClearChild();
        }
    }
}
