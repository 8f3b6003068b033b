/*
 * Lists missed resources from the server. Each show or Refresh requests the entries, and the reply
 * hides every row and reinitialises rows by index, loading a new row prefab only when the pool is
 * shorter than the reply. Rows are kept for reuse and are hidden when the form hides.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.UI.PopUp.Recovery
{
    /// <summary>
    /// Lists yesterday's missed resources from the server, one ResourceRecoveryItem per entry.
    /// </summary>
    public class UIResourceRecoveryForm : BaseForm
    {
        private const string ItemPath = "UI/Item/ResourceRecoveryItem";

        [SerializeField]
        private Transform _content;
        private readonly List<ResourceRecoveryItem> _items = new List<ResourceRecoveryItem>();

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            Refresh();
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            RecycleItems();
        }

        /// <summary>Fetches the entries again, e.g. after one was recovered.</summary>
        public void Refresh()
        {
            MonoBehaviourSingleton<ConnectServer>.Instance.GetRecoveryData(OnRecoveryData);
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            if (button.name == "Close")
            {
                CloseForm();
            }
        }

        private void OnRecoveryData(int code, JsonData data)
        {
            if (code != 0)
            {
                ErrorCode.ErrorTip(code);
                return;
            }
            // A reply that arrives after the form was hidden is dropped, so rows are not rebuilt
            // on a closed form.
            if (!gameObject.activeSelf)
            {
                return;
            }
            RecycleItems();
            for (int i = 0; i < data.Count; i++)
            {
                GetItem(i).Init(new RecoveryData(data[i]), this);
            }
        }

        /// <summary>
        /// The pool only grows: after a five-entry reply and then a three-entry one, rows 0-2 are
        /// reused and rows 3-4 stay hidden.
        /// </summary>
        private ResourceRecoveryItem GetItem(int i)
        {
            if (i < _items.Count)
            {
                return _items[i];
            }
            GameObject go = MonoBehaviourSingleton<ResourcesManager>.Instance.LoadAsset<GameObject>(ItemPath, true);
            go.transform.SetParent(_content, false);
            var item = go.GetComponent<ResourceRecoveryItem>();
            _items.Add(item);
            return item;
        }

        private void RecycleItems()
        {
            foreach (ResourceRecoveryItem item in _items)
            {
                item.Recycle();
                // Hidden after Recycle, so rows the next reply does not reuse stay off.
                item.gameObject.SetActive(false);
            }
        }
    }
}
