/*
 * Holds fixed UI strings; the {n} placeholders are filled by string.Format, so a caller needs at
 * least as many arguments as the highest index plus one. For StringDetail that is three, or Format
 * throws a FormatException.
 */
namespace Assets.Scripts.General
{
    /// <summary>
    /// The game's plain UI texts. {n} marks what string.Format fills in.
    /// </summary>
    public static class GameConst
    {
        /// <summary>
        /// These two colour codes match QualityColor's entries for qualities 2 and 6.
        /// </summary>
        public const string StringGreenContent = "<color=#3BE43B>{0}</color>";
        public const string StringRedContent = "<color=#FF3B3B>{0}</color>";
        public const string StringGe = "个";
        public const string StringYue = "约";
        public const string StringTimeDay = "天";
        /// <summary>
        /// Each {0} takes the amount already formatted; no number format is given here.
        /// </summary>
        public const string StringRMB = "¥{0}";
        public const string StringOriginPrice = "原价:¥{0}";
        public const string StringRecharge = "充值{0}元";

        public const string StringVipMax = "已达到最高VIP等级";
        public const string StringVipLevelUpText = "再充值{0}元即可升级";
        public const string StringPayTextBuy = "元购买";
        public const string StringPayTextGet = "元领取";
        public const string StringPayTip = "确定支付{0}元?";
        public const string StringBetaPlayerTipPay = "测试充值额度已用完";
        public const string StringFundNotBuy = "尚未购买基金";
        public const string StringLevelNotEnough = "等级不足";
        public const string StringLvEnoughCanRec = "{0}可领取";
        public const string StringMysteryContents = "{0} x{1}";
        public const string StringRestartApp = "数据已更新,请重启游戏";

        public const string StringBossAttack = "推荐战力:{0}";
        public const string StringCombatPowerLess = "战力不足,无法挑战";
        public const string StringMaxLevelStop = "已是最后一关";
        public const string StringLevelProgressUncomplete = "当前关卡进度未完成";
        public const string StringPassLvRequire = "通关需击杀{0}只怪物";
        public const string StringStageMonsterDetail = "每只怪物:{0}";
        public const string StringKillMonsterDetail = "每小时击杀:{0}";
        public const string StringCoinDetail = "每小时金币:{0}";
        public const string StringExpDetail = "每小时经验:{0}";
        public const string StringEquipDetail = "每小时装备:{0}";
        /// <summary>
        /// Takes two arguments, filled in order as {0} then {1}.
        /// </summary>
        public const string StringOrderLv = "{0}转{1}";
        /// <summary>
        /// Takes three arguments: {0}, {1} and {2}.
        /// </summary>
        public const string StringDetail = "升到{0}级还需{1}经验,约{2}小时";

        public const string StringCurrentRebornTittle = "{0}转";
        public const string StringCurrentRebornContent = "确定进行第{0}次转生?";
        public const string StringMaxLevel = "已达到最高转生等级";
        public const string StringTipTaskUndo = "转生任务尚未完成";
        public const string StringRebornExpNotEnough = "转生经验不足";
        public const string StringRebornExpEnough = "转生经验已满";
        public const string StringRebornGetExp = "获得{0}转生经验";
        public const string StringUseTmeturnTip = "今日剩余次数:{0}";
        public const string StringUseTmeturn1Limit = "转生丹每日最多使用{0}次";
        public const string StringUseTmeturn2Limit = "超级转生丹每日最多使用{0}次";
        public const string StringRebornSuperBallVipLimit = "提升VIP等级可增加超级转生丹使用次数";

        public const string StringSomethingIsNotEnough = "{0}不足";
        public const string StringRedPacketVipNotEnough = "VIP1及以上才能使用钻石找回";

        /// <summary>
        /// Nine titles, so indices 0 to 8 are valid.
        /// </summary>
        private static readonly string[] ResourcesRecoveryTittles =
        {
            "经验副本", "金币副本", "装备副本", "宝石副本", "翅膀副本", "神器副本", "宠物副本", "挂机收益", "扫荡收益",
        };

        /// <summary>
        /// An index out of range returns the number as text, so 9 gives "9" and -1 gives "-1", and
        /// no exception is thrown.
        /// </summary>
        public static string GetResourcesRecoveryTittle(int index)
        {
            return index >= 0 && index < ResourcesRecoveryTittles.Length ? ResourcesRecoveryTittles[index] : index.ToString();
        }
    }
}
