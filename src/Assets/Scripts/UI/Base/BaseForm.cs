using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.Base
{
    /// <summary>
    /// A screen shown by UIManager: Init once after loading, OnFormShow on each show, OnFormHide on
    /// close, OnFormCover and OnFormDiscover when another form goes over it and away again.
    /// </summary>
    [RequireComponent(typeof(Canvas), typeof(GraphicRaycaster))]
    public class BaseForm : MonoBehaviour
    {
        public UIFormId FormId;

        public Canvas FormCanvas
        {
            get { return GetComponent<Canvas>(); }
        }

        public virtual void Init()
        {
        }

        public virtual void OnFormShow(params object[] param)
        {
        }

        public virtual void OnFormHide()
        {
        }

        public virtual void OnFormCover()
        {
        }

        public virtual void OnFormDiscover()
        {
        }

        public virtual void OnClick(GameObject button)
        {
        }

        protected void ShowForm(UIFormId formId, params object[] param)
        {
            MonoBehaviourSingleton<UIManager>.Instance.ShowForm(formId, param);
        }

        protected virtual void CloseForm()
        {
            MonoBehaviourSingleton<UIManager>.Instance.HideForm(this);
        }

        protected void DisableFormTouch()
        {
            GetComponent<GraphicRaycaster>().enabled = false;
        }

        public void EnableFormTouch()
        {
            GetComponent<GraphicRaycaster>().enabled = true;
        }
    }
}
