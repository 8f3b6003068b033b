/*
 * Names every form used by BaseForm.FormId and ShowForm. Unity stores enum fields as numbers, and
 * each member's number is its position, so inserting or reordering members changes saved FormId
 * values in prefabs.
 */
namespace Assets.Scripts.UI
{
    /// <summary>
    /// Every form; UIManager loads the prefab "UI/&lt;id&gt;".
    /// </summary>
    public enum UIFormId
    {
        UIMainForm,
        UIMapForm,
        UIPayForm,
        UIPayListForm,
        UIFirstPayForm,
        UILoseFirstPayForm,
        UIMysteryShopForm,
        UIVipForm,
        UIVipDetailForm,
        UIVip3RingGiftForm,
        UIVip6TrumpGiftForm,
        UIStageInfoForm,
        UIDetailInComeForm,
        UILevelWinForm,
        UILevelFailedForm,
        UIReBornForm,
        UIRebornRewardForm,
        UIItemObtainForm,
        UIEquipBagForm,
        UIArtifactBagForm,
        UIResourceRecoveryForm,
        UIConfirmForm,
        UIResourceRecoveryComfirmForm,
    }
}
