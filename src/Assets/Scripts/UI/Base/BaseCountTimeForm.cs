namespace Assets.Scripts.UI.Base
{
    /// <summary>
    /// A form that closes itself: while shown, _countTime goes down once a second, and at zero
    /// StopCountTime is called.
    /// </summary>
    public class BaseCountTimeForm : BaseForm
    {
        /// <summary>The seconds a form counts from unless its OnFormShow sets _countTime.</summary>
        public int CountTime = 5;

        protected int _countTime;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            _countTime = CountTime;
            CancelInvoke("CountDown");
            InvokeRepeating("CountDown", 1f, 1f);
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            CancelInvoke("CountDown");
        }

        private void CountDown()
        {
            _countTime--;
            if (_countTime <= 0)
            {
                CancelInvoke("CountDown");
                StopCountTime();
            }
        }

        protected virtual void StopCountTime()
        {
            CloseForm();
        }
    }
}
