/*
 * Destinations for UIGotoManager.ShowForm; PayPage opens UIPayForm.
 */
namespace Assets.Scripts.UI.Customs
{
    public enum GoToPage
    {
        PayPage,
    }
}
