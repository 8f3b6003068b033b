/*
 * Failure popup: it records the failed level, shows the message passed as the first parameter and
 * replaces the music with the failure sound. When the base countdown stops, the level resumes
 * through ContinueGame(true).
 */
using Assets.Scripts.Audio;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Level
{
    public class UILevelFailedForm : BaseCountTimeForm
    {
        [Space(10f)]
        [SerializeField]
        private Text _failedInfoText;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            Statistics.FailedLevel(DataManager.Instance.PlayerData.PlayerLevelId);
            this._failedInfoText.text = param[0].ToString();
            // An optional second parameter must be a bool; true opens the first-pay offer one
            // second later.
            if (param.Length > 1 && (bool)param[1])
            {
                // Invoked by method name, so renaming ShowFirstPayForm breaks this without a
                // compile error.
                base.Invoke("ShowFirstPayForm", 1f);
            }
            SoundManager.Instance.StopBackGroundMusic();
            SoundManager.Instance.PlaySound(SoundList.Failed);
        }

        private void ShowFirstPayForm()
        {
            MonoBehaviourSingleton<UIManager>.Instance.ShowForm(UIFormId.UILoseFirstPayForm, new object[0]);
        }

        protected override void StopCountTime()
        {
            base.StopCountTime();
            LevelManager.Instance.ContinueGame(true);
        }
    }
}
