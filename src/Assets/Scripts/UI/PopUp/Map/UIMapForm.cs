using Assets.Scripts.UI.Base;

namespace Assets.Scripts.UI.PopUp.Map
{
    /// <summary>
    /// The chapter map, from which the stages are opened.
    /// </summary>
    public class UIMapForm : BaseForm
    {
        public void CloseMap()
        {
            CloseForm();
        }
    }
}
