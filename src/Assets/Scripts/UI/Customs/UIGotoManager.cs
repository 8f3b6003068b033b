using Assets.Scripts.Core.Manager;
using Assets.Scripts.General;

namespace Assets.Scripts.UI.Customs
{
    /// <summary>
    /// Opens the form behind a "go to" link.
    /// </summary>
    public class UIGotoManager
    {
        public void ShowForm(GoToPage page)
        {
            switch (page)
            {
                case GoToPage.PayPage:
                    MonoBehaviourSingleton<UIManager>.Instance.ShowForm(UIFormId.UIPayForm);
                    break;
            }
        }
    }
}
