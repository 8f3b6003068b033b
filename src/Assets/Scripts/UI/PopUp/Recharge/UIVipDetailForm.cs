/*
 * Shows the privilege text for one VIP level, and the Left and Right buttons step through the
 * levels. OnFormShow takes an optional starting level, resets the scroll and reads the level count
 * from VipConfig. UpdateVipInFo rebuilds one text block in a shared StringBuilder from two id
 * lists in that level's VipConfig. Each id is resolved through VipPrivilegeConfig to a slogan. The
 * ScrollRect is enabled on show and disabled by CloseForm.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts.General;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Data;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.Tips;
using Assets.Scripts.UI.Asynchronous;
using LitJson;
using Beebyte.Obfuscator;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Assets.Scripts.UI.PopUp.Recharge{
	[DisableObfuscation(ExcludeParameters=true)]
    public class UIVipDetailForm : BaseForm
    {
        [Space(10f)]
        public Text VipLevelText;
        public Text VipInFo;
        public RectTransform VipInFoRect;
        public ScrollRect ScrollComponent;

        [Space(5f)]
        public GameObject ButtonLeft;
        public GameObject ButtonRight;

        /// <summary>
        /// Used when no level is passed in; a passed level overwrites it and persists until the
        /// next showing.
        /// </summary>
        private ObscuredInt PlayerVipLevel = 7;
        private VipConfig vipConfig;
        private VipPrivilegeConfig vipDetailConfig;

        private int MaxVipLevel;

        private StringBuilder stringBuilder = new StringBuilder();

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);

            if (param != null && param.Length > 0)
            {
                PlayerVipLevel = (ObscuredInt)param[0];
            }

            ScrollComponent.enabled = true;
            ScrollComponent.verticalNormalizedPosition = 1f;
            // The level count equals the number of config keys, and both clamping and button
            // hiding treat levels as numbered 1 through that count.
            MaxVipLevel = VipConfig.GetKeys().Length;
            UpdateVipInFo(PlayerVipLevel);
            CheckSwtchButton(PlayerVipLevel);
        }

        /// <summary>
        /// Disabling the ScrollRect while closed is undone by OnFormShow, which enables it again.
        /// </summary>
        protected override void CloseForm()
        {
            base.CloseForm();
            ScrollComponent.enabled = false;
        }

        public override void OnClick(GameObject button)
        {
            switch (button.name)
            {
                case "Close":
                    CloseForm();
                    break;
                case "Left":
                    // Stepping is clamped to the range 1 through MaxVipLevel, so repeated presses
                    // at an end leave the level there.
                    PlayerVipLevel--;
                    if (PlayerVipLevel <= 0) { PlayerVipLevel = 1; }
                    CheckSwtchButton(PlayerVipLevel);
                    UpdateVipInFo(PlayerVipLevel);
                    break;
                case "Right":
                    PlayerVipLevel++;
                    if (PlayerVipLevel >= MaxVipLevel) { PlayerVipLevel = MaxVipLevel; }
                    CheckSwtchButton(PlayerVipLevel);
                    UpdateVipInFo(PlayerVipLevel);
                    break;
            }
        }

        private void CheckSwtchButton(int viplevel)
        {
            ButtonLeft.SetActive(true);
            ButtonRight.SetActive(true);

            // The left arrow hides at level 1 and the right arrow hides at the top level;
            // otherwise both stay visible.
            if (viplevel <= 1)
            {
                ButtonLeft.SetActive(false);
            }
            else if (viplevel >= MaxVipLevel)
            {
                ButtonRight.SetActive(false);
            }
        }

        private void UpdateVipInFo(int vipLevel)
        {
            VipLevelText.text = vipLevel.ToString();

            // Clears the reused builder so earlier levels' text is not carried over.
            stringBuilder.Remove(0, stringBuilder.Length);

            vipConfig = VipConfig.Get(vipLevel);
            int[] privilegeIds = vipConfig.DetailPrivilege;

            string slogan = string.Empty;

            // DetailPrivilege is read as (privilege id, value) pairs, e.g. {101, 5, 102, 3} gives
            // two lines with 5 and 3 filled into those slogans; an odd trailing element is skipped
            // by the integer division.
            for (int i = 0, length = privilegeIds.Length / 2; i < length; i++)
            {
                vipDetailConfig = VipPrivilegeConfig.Get(privilegeIds[i * 2]);
                slogan = string.Format(vipDetailConfig.Slogan, privilegeIds[i * 2 + 1]);
                stringBuilder.Append(slogan).Append("\n");
            }

            // A blank line separates the paired section from the Detail2 section.
            stringBuilder.Append("\n");

            privilegeIds = vipConfig.Detail2;

            for (int i = 0; i < privilegeIds.Length; i++)
            {
                vipDetailConfig = VipPrivilegeConfig.Get(privilegeIds[i]);

                // Ids below 200, and 200 and 300, each get their own line; 400 gets its own line
                // formatted with the level minus one; any other id is grouped inline.
                if (privilegeIds[i] < 200)
                {
                    slogan = vipDetailConfig.Slogan;
                    stringBuilder.Append(slogan).Append("\n");
                }
                else if (privilegeIds[i] == 400)
                {
                    // For example, viewing level 5 fills 4 into this slogan.
                    slogan = string.Format(vipDetailConfig.Slogan, (vipLevel - 1));
                    stringBuilder.Append(slogan).Append("\n");
                }
                else if (privilegeIds[i] == 200 || privilegeIds[i] == 300)
                {
                    slogan = vipDetailConfig.Slogan;
                    stringBuilder.Append(slogan).Append("\n");
                }
                else
                {
                    slogan = vipDetailConfig.Slogan;
                    // Grouped ids are joined with "、" until the next id is a multiple of 100 or
                    // the list ends, e.g. {201, 202, 300} gives "a、b" on one line, then "c".
                    if ((i + 1 < privilegeIds.Length && privilegeIds[i + 1] % 100 == 0) || i + 1 >= privilegeIds.Length)
                    {
                        stringBuilder.Append(slogan).Append("\n");
                    }
                    else
                    {
                        stringBuilder.Append(slogan).Append("、");
                    }
                }



                // An extra blank line is inserted before any id that is a multiple of 100, and
                // before 101, which starts the visual groups.
                if (i + 1 < privilegeIds.Length)
                {
                    if (privilegeIds[i + 1] % 100 == 0 || privilegeIds[i + 1] == 101)
                    {
                        stringBuilder.Append("\n");
                    }
                }
            }

            VipInFo.text = stringBuilder.ToString();

            // Scrolls back to the top so each newly shown level starts at its first line.
            ScrollComponent.verticalNormalizedPosition = 1f;

        }
    }
}
