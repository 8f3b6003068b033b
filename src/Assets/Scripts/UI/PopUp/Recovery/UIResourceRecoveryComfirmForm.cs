/*
 * Confirms recovering one missed-resource entry. The shown price is formatted by cost type, and
 * Confirm sends the recovery request when the matching row in the list form allows it. The reply
 * updates the paid amounts and adds the rewards, then this form closes and the list form
 * refetches.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.Tools;
using Assets.Scripts.UI.Base;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Recovery
{
    /// <summary>
    /// Asks to recover one entry with coins or diamonds; param: [0 coin or 1 diamond, 0,
    /// RecoveryData, UIResourceRecoveryForm].
    /// </summary>
    public class UIResourceRecoveryComfirmForm : BaseForm
    {
        /// <summary>
        /// Any other cost type is treated as diamonds.
        /// </summary>
        private const int CostCoin = 0;

        [SerializeField]
        private Text _cost;
        private int _costType;
        private RecoveryData _data;
        private UIResourceRecoveryForm _recoveryForm;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            _costType = (int)param[0];
            _data = (RecoveryData)param[2];
            _recoveryForm = (UIResourceRecoveryForm)param[3];
            // Example: cost type 0 with CoinCost 25000 shows "2.5万" followed by the name of the
            // consumable the cost type selects.
            string cost = NumberFormater.FormatNumber(_costType == CostCoin ? _data.CoinCost : _data.DiamondCost);
            string token = MonoBehaviourSingleton<InventoryManager>.Instance.GetConsumableItem(_costType == CostCoin ? 9001 : 9002).ItemName;
            _cost.text = cost + token;
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            switch (button.name)
            {
                case "Confirm":
                    // A row short of what it costs shows the tip and the obtain form; nothing is sent.
                    if (!System.Array.Find(_recoveryForm.GetComponentsInChildren<ResourceRecoveryItem>(), item => item.Index == _data.Index).CanRecovery)
                    {
                        break;
                    }
                    // Touch stays off until OnRecovery runs, so the request can't be sent twice
                    // from this form.
                    DisableFormTouch();
                    MonoBehaviourSingleton<ConnectServer>.Instance.Recovery(_data.Index, _costType, OnRecovery);
                    break;
                case "Cancel":
                case "Close":
                    CloseForm();
                    break;
            }
        }

        /// <summary>The reply holds the amounts left of what was paid, then the rewards.</summary>
        private void OnRecovery(int code, JsonData data)
        {
            EnableFormTouch();
            if (code != 0)
            {
                ErrorCode.ErrorTip(code);
                return;
            }
            var inventory = MonoBehaviourSingleton<InventoryManager>.Instance;
            foreach (string id in data["left"].Keys)
            {
                // Each key is an item id as text; its value replaces the owned amount rather than
                // subtracting from it.
                inventory.GetConsumableItem(int.Parse(id)).CurrentAmount = (int)data["left"][id];
            }
            inventory.AddItemByJson(data["rewards"], true);
            CloseForm();
            // Refetching rebuilds the list so the recovered entry shows its new counts.
            _recoveryForm.Refresh();
        }
    }
}
