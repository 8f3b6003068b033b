/*
 * Shows a server error code through TipControl's Tip_One, joined to a fixed prefix; the two
 * methods differ only in that prefix.
 */
using Assets.Scripts.UI.Tips;

namespace Assets.Scripts.General
{
    /// <summary>
    /// Tips for the error codes the server answers.
    /// </summary>
    public static class ErrorCode
    {
        public const string TIP_FULLBAG_MAIL = "背包已满,物品已通过邮件发送";

        public static void ErrorTip(int code)
        {
            MonoBehaviourSingleton<TipControl>.Instance.Tip_One("操作失败,错误码:" + code, true);
        }

        public static void PayErrorTips(int code)
        {
            MonoBehaviourSingleton<TipControl>.Instance.Tip_One("支付失败,错误码:" + code, true);
        }
    }
}
