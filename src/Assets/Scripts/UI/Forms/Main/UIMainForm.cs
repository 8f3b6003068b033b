using System;
using Assets.Scripts.UI.Base;

namespace Assets.Scripts.UI.Forms.Main
{
    /// <summary>
    /// The game's main screen. IsDiscover is true while it is not in front (hidden or covered by
    /// another form); OnEnterMainForm is raised each time it comes to the front again.
    /// </summary>
    public class UIMainForm : BaseForm
    {
        public event Action OnEnterMainForm;

        public bool IsDiscover { get; private set; }

        public override void Init()
        {
            base.Init();
            IsDiscover = true;
        }

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            Enter();
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            IsDiscover = true;
        }

        public override void OnFormCover()
        {
            base.OnFormCover();
            IsDiscover = true;
        }

        public override void OnFormDiscover()
        {
            base.OnFormDiscover();
            Enter();
        }

        private void Enter()
        {
            IsDiscover = false;
            if (OnEnterMainForm != null)
            {
                OnEnterMainForm();
            }
        }
    }
}
