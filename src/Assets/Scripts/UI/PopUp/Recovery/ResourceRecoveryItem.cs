/*
 * Shows one row of the resource recovery list: yesterday's count, the amount that can be
 * recovered, rewards, and a choice between coin and diamond payment. Init binds a RecoveryData
 * entry and the parent form, defaults to diamonds and runs Refresh, the toggle update and the
 * reward setup. Refresh recomputes the recoverable amount, and for index 8 checks whether enough
 * of consumable item 1 is held. Recovery opens the confirm form with the chosen currency. The
 * diamond option requires a VIP level above 0.
 */
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Settings;
using Assets.Scripts.General;
using Assets.Scripts.UI.Asynchronous;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.Tips;
using Assets.Scripts.Tools;
using UnityEngine;
using UnityEngine.UI;
using Beebyte.Obfuscator;
using System;
namespace Assets.Scripts.UI.PopUp.Recovery
{
    [DisableObfuscation(ExcludeParameters = true)]
    public class ResourceRecoveryItem : MonoBehaviour
    {
        [SerializeField]
        private Text _tittle;
        [SerializeField]
        private Text _yesterdayCount;
        [SerializeField]
        private Text _recoveryCount;
        [SerializeField]
        private RewardListBar _listBar;
        [SerializeField]
        private GameObject _coinCost;
        [SerializeField]
        private GameObject _diamondCost;
        [SerializeField]
        private Text _coinCostNum;
        [SerializeField]
        private Text _diamondCostNum;
        [SerializeField]
        private GameObject _vipNeed;
        [SerializeField]
        private Toggle _coinToggle;
        [SerializeField]
        private Toggle _diamondToggle;
        [SerializeField]
        private GameObject _canRecoveryBtn;
        [SerializeField]
        private GameObject _cannotRecoveryBtn;
        [SerializeField]
        private AsynchronousImage _costItem;
        [SerializeField]
        private Text _costNumText;
        private RecoveryData _data;
        private ConsumableItem _item;
        [HideInInspector]
        public int Index;
        private bool _canRecovery;
        /// <summary>
        /// The shortfall of consumable item 1, passed to the obtain form; meaningful only when
        /// _canRecovery is false.
        /// </summary>
        private int _needBuyCount;
        private UIResourceRecoveryForm _parentForm;

        /// <summary>
        /// Reading this shows a not-enough tip and opens the item obtain form with the shortfall
        /// whenever recovery is blocked.
        /// </summary>
        public bool CanRecovery
        {
            get
            {
                if (!_canRecovery)
                {
                    MonoBehaviourSingleton<TipControl>.Instance.Tip_One(
                        string.Format(GameConst.StringSomethingIsNotEnough,
                        QualityColor.TransToColor(_item.ItemName, _item.Quality)));
                    MonoBehaviourSingleton<UIManager>.Instance.ShowForm(UIFormId.UIItemObtainForm,_item,_needBuyCount);
                }
                return _canRecovery;
            }
        }

        public void Init(RecoveryData data, UIResourceRecoveryForm parent)
        {
            gameObject.SetActive(true);
            _data = data;
            _parentForm = parent;
            Index = _data.Index;
            _tittle.text = GameConst.GetResourcesRecoveryTittle(_data.Index);
            _yesterdayCount.text = _data.YesterdayCount + "/" + _data.TotalCount;
            // Diamonds are selected by default on every Init, whatever was chosen before.
            _diamondToggle.isOn = true;
            _coinToggle.isOn = false;
            Refresh();
            // The cost-item display is shown only for index 8, the only index whose Refresh checks
            // a held item.
            _costItem.gameObject.SetActive(Index == 8);
            OnToggleValueChange();
            InitRewards();
        }

        public void Refresh()
        {
            // The recoverable amount is the total minus yesterday's count.
            var amont = _data.TotalCount - _data.YesterdayCount;
            _recoveryCount.text = amont.ToString();
            if (Index == 8)
            {
                _item = MonoBehaviourSingleton<InventoryManager>.Instance.GetConsumableItem(1);
                _costItem.SetImage(_item.ItemIconId);
                // E.g. an amount of 5 with 3 held blocks recovery, sets a shortfall of 2 and shows
                // "3/5" in the red format.
                _canRecovery = (_item.CurrentAmount >= amont);
                _needBuyCount = amont - _item.CurrentAmount;
                _costNumText.text = string.Format(_canRecovery
                        ? GameConst.StringGreenContent
                        : GameConst.StringRedContent, NumberFormater.FormatNumber(_item.CurrentAmount)) + "/" + NumberFormater.FormatNumber(amont);
            }
            else
            {
                // Every index other than 8 can always be recovered from this row.
                _canRecovery = true;
            }
        }

        private void InitRewards()
        {
            var items = ItemTransformer.TransformItems(_data.Rewards);
            _listBar.Init(items);
        }

        public void OnToggleValueChange()
        {
            // Diamond recovery needs a VIP level above 0; coin recovery has no such check here.
            var isVip =  MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerVip > 0;
            _coinCost.SetActive(_coinToggle.isOn);
            _diamondCost.SetActive(_diamondToggle.isOn && isVip);
            // The recover button shows for coins, or for diamonds when the player is VIP;
            // otherwise the blocked button and the VIP notice show instead.
            _canRecoveryBtn.SetActive(_coinToggle.isOn || isVip);
            _cannotRecoveryBtn.SetActive(_diamondToggle.isOn && !(MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerVip > 0));
            _vipNeed.SetActive(_diamondToggle.isOn && !isVip);
            // Only the cost text of the selected currency is refreshed.
            if (_coinToggle.isOn)
            {
                _coinCostNum.text = NumberFormater.FormatNumber(_data.CoinCost);
            }
            else if (_diamondToggle.isOn)
            {
                _diamondCostNum.text = NumberFormater.FormatNumber(_data.DiamondCost);
            }
        }

        /// <summary>
        /// Passes the data and the parent form so the confirm form can act on this entry.
        /// </summary>
        public void Recovery()
        {
            // The first argument is 0 for coins and 1 for diamonds.
            MonoBehaviourSingleton<UIManager>.Instance.ShowForm(UIFormId.UIResourceRecoveryComfirmForm, 
                _coinToggle.isOn?0:1,
                0,
                _data,
                _parentForm);
        }

        public void CannotRecorvery()
        {
            // Shows the VIP-required tip only when the player has no VIP level.
            if (MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerVip <= 0)
            {
                MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringRedPacketVipNotEnough);
            }
        }

        public void Recycle()
        {
            // Returns the reward entries created in InitRewards.
            _listBar.RecycleItems();
        }
    }
}
