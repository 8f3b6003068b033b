/*
 * Shows a confirm prompt and runs the chosen callback: OnFormShow stores the text and up to two
 * actions from param, and OnClick closes the form before calling the action for OK or Cancel.
 */
using System;
using Assets.Scripts.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.Tips
{
    /// <summary>
    /// Asks the player to confirm; param: [text, onOK, onCancel]. "OK" and "Cancel" call their
    /// action and close the form.
    /// </summary>
    public class UIConfirmForm : BaseForm
    {
        [SerializeField]
        private Text _content;

        private Action _onOK;
        private Action _onCancel;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            _content.text = (string)param[0];
            // Missing or non-Action entries become null, and a null action just closes the form.
            _onOK = param.Length > 1 ? param[1] as Action : null;
            _onCancel = param.Length > 2 ? param[2] as Action : null;
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            Action action;
            switch (button.name)
            {
                case "OK":
                    action = _onOK;
                    break;
                case "Cancel":
                    action = _onCancel;
                    break;
                default:
                    // Other buttons neither close the form nor call anything.
                    return;
            }
            CloseForm();
            if (action != null)
            {
                action();
            }
        }
    }
}
