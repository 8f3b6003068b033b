/*
 * Makes each form once from its "UI/<id>" prefab, parents it under this object and keeps it by id,
 * then tracks shown forms as a list ordered from back to front. ShowForm moves a form to the end
 * and tells the previous top it was covered. HideForm takes a form out and, if it was on top,
 * tells the new top it is uncovered.
 */
using System.Collections.Generic;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Loads each form's prefab "UI/&lt;id&gt;" once and keeps the stack of shown forms; the form on
    /// top covers the one below it.
    /// </summary>
    public class UIManager : MonoBehaviourSingleton<UIManager>
    {
        /// <summary>
        /// Every form loaded so far, by id; hidden forms stay here, so showing one again reuses the
        /// same object and skips Init.
        /// </summary>
        private readonly Dictionary<UIFormId, BaseForm> _forms = new Dictionary<UIFormId, BaseForm>();
        /// <summary>
        /// Shown forms from back to front; the last one is the top, and each form appears at most
        /// once.
        /// </summary>
        private readonly List<BaseForm> _shownForms = new List<BaseForm>();

        /// <summary>The form in front, or null.</summary>
        public BaseForm TopForm
        {
            get { return _shownForms.Count > 0 ? _shownForms[_shownForms.Count - 1] : null; }
        }

        public void ShowForm(UIFormId formId, params object[] param)
        {
            BaseForm form = LoadForm(formId);
            if (form == null)
            {
                return;
            }
            BaseForm covered = TopForm;
            // Removing first moves a form that is already shown to the top instead of adding it
            // twice; showing the current top again calls no OnFormCover.
            _shownForms.Remove(form);
            if (covered != null && covered != form)
            {
                covered.OnFormCover();
            }
            _shownForms.Add(form);
            form.gameObject.SetActive(true);
            form.FormCanvas.enabled = true;
            form.EnableFormTouch();
            form.OnFormShow(param);
        }

        public void HideForm(BaseForm form)
        {
            if (!_shownForms.Contains(form))
            {
                return;
            }
            // Read before the removal, because TopForm changes once the form leaves the list.
            bool wasTop = TopForm == form;
            _shownForms.Remove(form);
            form.FormCanvas.enabled = false;
            form.gameObject.SetActive(false);
            form.OnFormHide();
            if (wasTop && TopForm != null)
            {
                TopForm.OnFormDiscover();
            }
        }

        public BaseForm GetForm(UIFormId formId)
        {
            BaseForm form;
            return _forms.TryGetValue(formId, out form) ? form : null;
        }

        public BaseForm GetShowForm(UIFormId formId)
        {
            BaseForm form = GetForm(formId);
            return form != null && _shownForms.Contains(form) ? form : null;
        }

        /// <summary>Closes every shown form but the main form.</summary>
        public void ClearPopUpForm()
        {
            for (int i = _shownForms.Count - 1; i >= 0; i--)
            {
                // The bound check skips an index that ran past the end if hiding one form shrank
                // the list by more than one.
                if (i < _shownForms.Count && _shownForms[i].FormId != UIFormId.UIMainForm)
                {
                    HideForm(_shownForms[i]);
                }
            }
        }

        private BaseForm LoadForm(UIFormId formId)
        {
            BaseForm form = GetForm(formId);
            if (form != null)
            {
                return form;
            }
            GameObject go = MonoBehaviourSingleton<ResourcesManager>.Instance.LoadAsset<GameObject>("UI/" + formId, true);
            form = go.GetComponent<BaseForm>();
            if (form == null)
            {
                Debug.LogError("UIManager has no form for " + formId);
                Destroy(go);
                return null;
            }
            go.transform.SetParent(transform, false);
            // A new form stays inactive until ShowForm turns it on; Init runs once, after FormId
            // is set and the form is parented.
            go.SetActive(false);
            form.FormId = formId;
            _forms[formId] = form;
            form.Init();
            return form;
        }
    }
}
