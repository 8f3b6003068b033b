/*
 * Panel of three ways to gain reincarnation experience: a level entry and the plain and super ball
 * entries, all bound to one UIReBornForm. It forwards CurrentExp, ExpEnough and NeedExp to that
 * form, so the entries share one experience value. It blocks input by turning off its
 * GraphicRaycaster while requests run. Init must be called before any of these, since they all
 * read _parentForm.
 */
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.PopUp.Reborn;
using Assets.Scripts.UI.Tips;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI.RedDotTip;
using Assets.Scripts.Tools;
using LitJson;

public class GetRebornExpPanel : CacheMonoBehaviour
{
    /// <summary>
    /// 界面射线检测组键
    /// </summary>
    [SerializeField] private GraphicRaycaster _raycaster;

    [SerializeField] private GetExpByLv _lvItem;

    [SerializeField] private GetExpByRebornBall _rebornBallItem;

    [SerializeField] private GetExpByRebornBall _rebornSuperBallItem;
    

    /// <summary>
    /// Set by UIReBornForm from the server reply.
    /// </summary>
    public int LvExpCount = 0;

    private UIReBornForm _parentForm;

    public float CurrentExp
    {
        get { return _parentForm.CurrentExp; }
        set { _parentForm.CurrentExp = value; }
    }

    public bool ExpEnough
    {
        get { return _parentForm.ExpEnough; }
    }

    public float NeedExp
    {
        get { return _parentForm.NeedExp; }
    }

    public void Init(UIReBornForm form)
    {
        _parentForm = form;
        Refresh();
    }

    public void Refresh()
    {

        // Touch is turned back on, then each entry is initialised in turn.
        EnableFormTouch();

        _lvItem.Init(this);

        _rebornBallItem.Init(this, PlayerServerData.RebornBallId);

        _rebornSuperBallItem.Init(this, PlayerServerData.RebornSuperBallId);
    }

    public void RebornRefresh()
    {
        // Refresh runs right away with the current data; when the server reply arrives,
        // UIReBornForm.FormInit initialises this panel again if it is still open.
        _parentForm.ConnnectToServer();
        Refresh();
    }


    /// <summary>
    /// 灰掉Form界面
    /// </summary>
    public void DisableFormTouch()
    {
        _raycaster.enabled = false;
    }

    /// <summary>
    /// 使能Form界面
    /// </summary>
    public void EnableFormTouch()
    {
        _raycaster.enabled = true;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
