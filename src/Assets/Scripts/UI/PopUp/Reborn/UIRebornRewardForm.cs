/*
 * Pop-up listing what the next reincarnation grants: OnFormShow expects a RebornConfig at param[0]
 * and a List<BaseItem> at param[1]. It fills the text from info entry 2910 with the row's Id and
 * four Top values, then hands the items to RewardListBar.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.Core.Items;
using Assets.Scripts.General;
using Assets.Scripts.UI.Tips;
using System.Collections.Generic;

namespace Assets.Scripts.UI.PopUp.Reborn
{
    public class UIRebornRewardForm : BaseForm
    {
        public Text RebornContent;
        public RewardListBar RewardListBar;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);

            RebornConfig config = (RebornConfig)param[0];
            RebornContent.text = string.Format(InfoConfig.Get(2910).Text, config.Id, config.TopStreng, config.TopStar, config.TopGem, config.TopWing);

            RewardListBar.Init((List<BaseItem>)param[1]);
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            // Items are recycled on hide so the next show starts from an empty bar.
            RewardListBar.RecycleItems(true);
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            switch (button.name)
            {
                case "Close":
                    CloseForm();
                    break;
            }
        }
    }
}
