/*
 * Shows an hourly income estimate for the player's current stage, scaled by the kill rate taken
 * from game statistics. OnFormShow reads the stage id and kill rate and loads the stage and drop
 * configs. ShowForm then computes the coin, experience and drop rates, fills the texts and calls
 * ShowDropItemList for the per-item lines. The drop item array is read in groups of four numbers,
 * and both methods depend on that layout. A line estimating the time to the next level appears
 * only when the player is below the reincarnation level cap and the stage is not far below the
 * player.
 */
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Statistic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Tools;

namespace Assets.Scripts.UI.PopUp.Level
{
    public class UIDetailInComeForm : BaseForm
    {
        [Space(10f)]
        public Text MonsterKill;

        public Text TextCoin;

        public Text TextExp;

        public Text TokenCount;
        public Text TextEquipList;
        public Text TextItemList;

        public Text TextRoleUpdate;

        public GameObject ExpTip;

        public GameObject MaxLevelShow;

        private StageConfig _stageConfig;

        private StageDropConfig _stageDropConfig;

        private RoleUpgradeConfig _roleUpdateConfig;

        private float[] _dropEquipQulity;

        private float[] _dropItemList;

        /// <summary>
        /// Kills per hour, truncated to a whole number; every per-kill rate below is multiplied by
        /// it.
        /// </summary>
        private int _speed;

        /// <summary>
        /// Player level id with the reincarnation part removed, e.g. 20023 gives 23; it indexes the
        /// stage and drop configs.
        /// </summary>
        private int _currentLevelId;

        private System.Collections.Generic.List<BaseItem> items = new System.Collections.Generic.List<BaseItem>();

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            this._currentLevelId = DataManager.Instance.PlayerData.PlayerLevelId % 10000;
            this._speed = (int)SingletonObject<GameStatistics>.Instance.VelocityPerHour;
            this._stageDropConfig = StageDropConfig.Get(this._currentLevelId);
            this._stageConfig = StageConfig.Get(this._currentLevelId);
            this.ShowForm();
        }
        private void ShowForm()
        {
            // Average coin per kill times DropCoinProp: min 10, max 30 and prop 0.5 give 20 * 0.5
            // = 10 per kill, then 1200 per hour at speed 120.
            float coinPerHour = (this._stageDropConfig.DropCoinMax + this._stageDropConfig.DropCoinMin) / 2f * this._stageDropConfig.DropCoinProp;
            coinPerHour *= this._speed;
            float expPerHour = this._stageDropConfig.Exp * this._speed;
            this.MonsterKill.text = string.Format(GameConst.StringKillMonsterDetail, this._speed);
            this._dropEquipQulity = this._stageDropConfig.DropEquipmentQuality;
            this._dropItemList = this._stageDropConfig.DropItemList;
            float itemsPerHour = 0f;
            // Each drop entry is four numbers; trailing numbers that do not fill a group are
            // ignored.
            int groupCount = this._dropItemList.Length / 4;
            // i starts at 1 so that i * 4 - 1 reaches the fourth number of each group: indexes 3,
            // 7, 11 and so on.
            for (int i = 1; i < groupCount + 1; i++)
            {
                itemsPerHour += this._dropItemList[i * 4 - 1];
            }
            itemsPerHour *= this._speed;
            // Half the length of the quality array, added as is without the speed factor.
            float equipmentCount = this._dropEquipQulity.Length / 2f;
            float dropsPerHour = equipmentCount + itemsPerHour;
            // {0:F} prints two decimals, e.g. 12.50.
            this.TokenCount.text = string.Format(GameConst.StringEquipDetail, string.Format("{0:F}", dropsPerHour));
            this.ShowDropItemList();
            // When the player's level reaches the number of upgrade config keys, the upgrade line
            // is hidden and experience shows as 0.
            if (DataManager.Instance.PlayerData.PlayerLevelMute >= RoleUpgradeConfig.GetKeys().Length)
            {
                this.TextRoleUpdate.gameObject.SetActive(false);
                expPerHour = 0f;
            }
            else
            {
                // True when the player is more than 30 levels above the stage, e.g. player 75 on
                // stage level 40; such stages show no experience here.
                bool stageTooLow = DataManager.Instance.PlayerData.PlayerLevelMute - this._stageConfig.Level > 30;
                this._roleUpdateConfig = RoleUpgradeConfig.Get(DataManager.Instance.PlayerData.PlayerLevelMute);
                var rebornConfig = RebornConfig.Get(DataManager.Instance.PlayerData.ReincarnationLevel);
                // With no exp per hour yet the time to the next level is unknown, so the line is
                // hidden.
                this.TextRoleUpdate.gameObject.SetActive(DataManager.Instance.PlayerData.PlayerLevelMute < rebornConfig.Lv && !stageTooLow && expPerHour > 0f);
                if (DataManager.Instance.PlayerData.PlayerLevelMute < rebornConfig.Lv)
                {
                    // Experience still needed: the upgrade exp scaled by the reincarnation
                    // multiplier, minus what the player already has.
                    float expNeeded = this._roleUpdateConfig.Exp * rebornConfig.ExpPer - DataManager.Instance.PlayerData.PlayerExp;
                    float hoursToLevel = expNeeded / expPerHour;
                    // The cast applies to hoursToLevel before the division, so 50.5 hours gives 50
                    // / 24 = 2 days and the text shows 2 days plus 2.5 hours; under 24 hours only
                    // the hours are shown.
                    int days = (int)hoursToLevel / 24;
                    string nextLevelText = (DataManager.Instance.PlayerData.ReincarnationLevel > 0) ? string.Format(GameConst.StringOrderLv, DataManager.Instance.PlayerData.ReincarnationLevel, DataManager.Instance.PlayerData.PlayerLevelMute + 1) : (DataManager.Instance.PlayerData.PlayerLevelMute + 1).ToString();
                    this.TextRoleUpdate.text = string.Format(GameConst.StringDetail, nextLevelText, NumberFormater.FormatNumber((long)expNeeded), (days > 0) ? (days + GameConst.StringTimeDay + string.Format("{0:F1}", hoursToLevel - days * 24)) : string.Format("{0:F}", hoursToLevel));
                }
                // Zeroed for the exp text when the player is at the reincarnation cap or the stage
                // is too low, even though the estimate above still used it.
                expPerHour = (DataManager.Instance.PlayerData.PlayerLevelMute >= rebornConfig.Lv || stageTooLow) ? 0f : expPerHour;
            }
            // Both rates are truncated to int before formatting.
            this.TextCoin.text = string.Format(GameConst.StringCoinDetail, NumberFormater.FormatNumber((int)coinPerHour));
            this.TextExp.text = string.Format(GameConst.StringExpDetail, NumberFormater.FormatNumber((int)expPerHour));
        }
        private void ShowDropItemList()
        {
            this.items.Clear();
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string perHour;
            int groupCount = this._dropItemList.Length / 4;
            // First pass: groups whose first number is 1 are named from ItemConfig and listed in
            // TextEquipList.
            for (int i = 0; i < groupCount; i++)
            {
                if ((int)this._dropItemList[i * 4] == 1)
                {
                    // Per hour is the third number times the fourth times speed, e.g. 0.2 * 3 *
                    // 100 gives 60.00.
                    perHour = string.Format("{0:F}", this._dropItemList[i * 4 + 2] * this._dropItemList[i * 4 + 3] * this._speed);
                    builder.Append(ItemConfig.Get((int)this._dropItemList[i * 4 + 1]).ItemName).Append(":").Append(GameConst.StringYue).Append(perHour).Append(GameConst.StringGe).Append("\n");
                }
            }
            this.TextEquipList.text = builder.ToString();
            // Emptied so the second pass starts from a blank text.
            builder.Remove(0, builder.Length);
            // Second pass: groups of type 3 are named from ItemChestConfig and go to TextItemList;
            // groups of any other type appear in neither text.
            for (int i = 0; i < groupCount; i++)
            {
                if ((int)this._dropItemList[i * 4] == 3)
                {
                    perHour = string.Format("{0:F}", this._dropItemList[i * 4 + 2] * this._dropItemList[i * 4 + 3] * this._speed);
                    builder.Append(ItemChestConfig.Get((int)this._dropItemList[i * 4 + 1]).ChestName).Append(":").Append(GameConst.StringYue).Append(perHour).Append(GameConst.StringGe).Append("\n");
                }
            }
            this.TextItemList.text = builder.ToString();
            builder.Remove(0, builder.Length);
        }
        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            // Only a button named Close reacts; other clicks reach the base handler alone.
            if (button.name == "Close")
            {
                this.CloseForm();
            }
        }
    }
}
