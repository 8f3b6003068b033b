/*
 * One entry of the reincarnation experience panel that spends a single kind of ball, plain or
 * super, to gain experience. Init works out how many balls one click uses from the remaining need,
 * the stock and the daily uses left, then shows the cost, the gain and the uses left. OnClick
 * checks, in order, whether experience is already enough, then stock, then the daily allowance,
 * and only then asks the server to use the balls. On success the reply handler updates stock,
 * counters and the form's experience, and refreshes the whole panel.
 */
using System;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Tools;
using Assets.Scripts.UI.RedDotTip;
using Assets.Scripts.UI.Tips;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class GetExpByRebornBall : CacheMonoBehaviour
{
    [SerializeField]
    private Text _tittle;
    
    [SerializeField]
    private Text _cost;

    [SerializeField] 
    private Text _name;

    [SerializeField] 
    private PureItemIcon _icon;

    [SerializeField]
    private Text _useTip;

    private GetRebornExpPanel _parentForm;

    private int _expBallId;

    /// <summary>
    /// Experience per ball, taken from GameConfig for the ball kind.
    /// </summary>
    private long _exp;
    /// <summary>
    /// 需要的数量
    /// </summary>
    private int _needNum;
    /// <summary>
    /// 消耗的数量
    /// </summary>
    private int _costNum;

    /// <summary>
    /// Daily plain uses left; zero or negative once the limit is reached.
    /// </summary>
    private int _useRebornBallCount;

    private int _useSuperRebornCount;

    private PlayerServerData playerData;

    public void Init(GetRebornExpPanel form, int ballId)
    {
        playerData = MonoBehaviourSingleton<DataManager>.Instance.PlayerData;
        
        _parentForm = form;

        _expBallId = ballId;

        // Any id other than the plain ball is treated as the super ball here.
        _exp = _expBallId == PlayerServerData.RebornBallId ? GameConfig.RebornBallExp : GameConfig.RebornSuperBallExp;

        var item = MonoBehaviourSingleton<InventoryManager>.Instance.GetConsumableItem(_expBallId);
        var hadCount = item.CurrentAmount;

        _icon.Init(item);
         // Balls needed round up, so a need of 2500 at 1000 per ball gives 3. The cost is then
         // clamped between 1 and the stock, which is capped at 9999: with 2 in stock it is 2, and
         // with 0 in stock the upper bound becomes 1, so the cost is 1.
         _costNum = Mathf.Clamp(_needNum = Mathf.CeilToInt(form.NeedExp/_exp), 1, Mathf.Max(1, Mathf.Min(hadCount,9999)));

         _useRebornBallCount = GameConfig.MaxRebornBallCount - playerData.RebornBallCount;
         // The super ball limit grows with the player's VIP level through VipConfig.RebornUse (VIP 0 has no row).
         _useSuperRebornCount = GameConfig.MaxRebornSuperBallCount + (playerData.PlayerVip > 0 ? VipConfig.Get(playerData.PlayerVip).RebornUse : 0) - playerData.RebornSuperBallCount;
        
         // The cost is capped by the remaining daily uses before the texts are set, so the title
         // shows the experience one click grants.
         if (_expBallId == PlayerServerData.RebornBallId)
         {
             // With no uses left the cost becomes 0 or below, which OnClick treats as the limit
             // being reached.
             _costNum = _useRebornBallCount > _costNum ? _costNum : _useRebornBallCount;
         }
         else
         {
             _costNum = _useSuperRebornCount > _costNum ? _costNum : _useSuperRebornCount;
         }
         // The stock shows green when it covers the cost, so 2/3 is red.
         _cost.text = string.Format(hadCount >= _costNum ? GameConst.StringGreenContent : GameConst.StringRedContent, hadCount) + "/" + _costNum; 
        _tittle.text = string.Format(GameConst.StringRebornGetExp, NumberFormater.FormatNumber(_costNum * _exp));

        _name.text = ItemConfig.Get(ballId).ItemName +":";
        // Uses left never show below zero.
        _useTip.text = ballId == PlayerServerData.RebornBallId ? string.Format(GameConst.StringUseTmeturnTip, _useRebornBallCount > 0 ? _useRebornBallCount : 0) : string.Format(GameConst.StringUseTmeturnTip, _useSuperRebornCount > 0 ?_useSuperRebornCount:0);
    }

    public void OnClick()
    {
        if (_parentForm.ExpEnough == true)
        {
            MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringRebornExpEnough,true);
            return;
        }
        // The stock is read again at click time instead of using the count from Init.
        var count = MonoBehaviourSingleton<InventoryManager>.Instance.GetConsumableItem(_expBallId).CurrentAmount;
        if (count <= 0)
        {
            // With no stock, the obtain form opens with the full number needed; the panel's touch
            // is turned off here and not restored in this method.
            _parentForm.DisableFormTouch();
            MonoBehaviourSingleton<UIManager>.Instance.ShowForm(UIFormId.UIItemObtainForm,ItemTransformer.TransformItem(1,_expBallId,1),_needNum);
            return;
        }
        if (_costNum <= 0)
        {
            if (_expBallId == PlayerServerData.RebornBallId)
            {
                MonoBehaviourSingleton<TipControl>.Instance.Tip_One(string.Format(GameConst.StringUseTmeturn1Limit,GameConfig.MaxRebornBallCount) ,true);
            }
            else
            {
                // For the super ball, a player below the highest VIP level (fewer than the
                // VipConfig key count) is sent to the pay page; at the top level only the limit is
                // shown.
                if (playerData.PlayerVip < VipConfig.GetKeys().Length)
                {
		            MonoBehaviourSingleton<TipControl>.Instance.Tip_One(string.Format(GameConst.StringRebornSuperBallVipLimit), false);
                    SingletonObject<UIGotoManager>.Instance.ShowForm(GoToPage.PayPage);
                }
                else
                {
                    MonoBehaviourSingleton<TipControl>.Instance.Tip_One(string.Format(GameConst.StringUseTmeturn2Limit,GameConfig.MaxRebornSuperBallCount+VipConfig.Get(playerData.PlayerVip).RebornUse) ,true);
                }
            }
            return;
        }
        // Touch stays off until the reply arrives.
        _parentForm.DisableFormTouch();
        ConnectServer.Instance.GetBagUseItem(_expBallId, _costNum, UseRebornBallServerBack);
    }

    private void UseRebornBallServerBack(int code, JsonData data)
    {
        _parentForm.EnableFormTouch();
        switch (code)
        {
            case 0:
                // The stock is lowered and the daily counter raised by the cost that was sent. The
                // granted items are then added, and an "f" entry means the bag was full: a mail
                // tip, a mail red dot and auto-decompose.
                MonoBehaviourSingleton<InventoryManager>.Instance.GetConsumableItem(_expBallId).UseItem(_costNum);
                playerData.UpdateRebornBallCount(_expBallId,_costNum);
                MonoBehaviourSingleton<InventoryManager>.Instance.AddItemByJson(data["d"], true);
                if (data.Keys.Contains("f"))
                {
                    MonoBehaviourSingleton<TipControl>.Instance.Tip_One(ErrorCode.TIP_FULLBAG_MAIL, true);
                    MonoBehaviourSingleton<RedTipControl>.Instance.SetServerRedDotActive(RedDotType.MailRed, 1);
	                MonoBehaviourSingleton<InventoryManager>.Instance.AutoDecomposeAllEquipment();
                } 
                // Adding through the form's setter redraws the ball; Refresh then runs Init again
                // on every entry with the new need.
                _parentForm.CurrentExp += _costNum * _exp;
                _parentForm.Refresh();
                break;
            
            // Code 1301 is the plain-ball limit and 1302 the super-ball limit; each shows the
            // maximum, and RebornRefresh fetches the counts again.
            case 1301:
                MonoBehaviourSingleton<TipControl>.Instance.Tip_One(string.Format(GameConst.StringUseTmeturn1Limit,GameConfig.MaxRebornBallCount),
                    true);
                _parentForm.RebornRefresh();
                break;
            case 1302:
                MonoBehaviourSingleton<TipControl>.Instance.Tip_One(string.Format(GameConst.StringUseTmeturn2Limit,
                        GameConfig.MaxRebornSuperBallCount+(playerData.PlayerVip > 0 ? VipConfig.Get(playerData.PlayerVip).RebornUse : 0)),
                    true);
                _parentForm.RebornRefresh();
                break;
            default:
                ErrorCode.ErrorTip(code);
                break;
        }
    }
}
