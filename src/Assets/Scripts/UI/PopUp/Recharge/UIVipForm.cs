/*
 * Shows the player's VIP progress and lets them browse each level's picture, slogans and gift
 * rewards. OnFormShow picks the level to view, locks touch and requests pay info from
 * ConnectServer. GetVipInFo unlocks touch, fills the progress bar from the reply, then shows the
 * chosen level. Browsing stays within the levels in the VipConfig dictionary. Other buttons open
 * the pay form or UIVipDetailForm with the level being viewed. The extra scene objects follow
 * show, hide, cover and discover.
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
using System;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Assets.Scripts.UI.PopUp.Recharge{
	[DisableObfuscation(ExcludeParameters=true)]
    public class UIVipForm : BaseForm
    {

        [Space(10f)]
        public Text[] VipLevel;
        public Text VipLevelUpInfo;
        public Text NextVipLevelText;
        public Image VipProgress;

        [Space(5f)]
        public Image VipImage;
        public Text[] VipInFoList;
        public GameObject ButtonLeft;
        public GameObject ButtonRight;

        /// <summary>
        /// The level being browsed, which is separate from the player's real level in _playerData.
        /// </summary>
        private ObscuredInt _playerVipLevel = 0;
        private VipConfig vipConfig;

        [Space(5f)]
        [SerializeField]
        private RewardListBar _rewardListBar;
        private int[] _rewardGift;

        public GameObject[] VIPEffect;

        private PlayerServerData _playerData;
        [SerializeField]
        private GameObject[] _dynamicGameObjects;

        /// <summary>
        /// Replaced on every show by VipConfig.GetDictionary(); lookups by level key assume the
        /// keys run from 1 to Count.
        /// </summary>
        private Dictionary<int, VipConfig> _vipDictionary = new Dictionary<int, VipConfig>();

        private void ActiveDynamicObjects(bool active)
        {
            for (int i = 0; i < _dynamicGameObjects.Length; i++)
            {
                _dynamicGameObjects[i].SetActive(active);
            }
        }

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);

            ActiveDynamicObjects(true);

            _playerData = MonoBehaviourSingleton<DataManager>.Instance.PlayerData;
            _vipDictionary = VipConfig.GetDictionary();
            if (param != null && param.Length > 0)
            {
                _playerVipLevel = (int)param[0];
            }
            else
            {
                // Without a param, the form opens at the next level, capped at the top, e.g. VIP 3
                // of 10 opens at 4 and VIP 10 stays at 10.
                _playerVipLevel = Mathf.Min(_playerData.PlayerVip + 1, _vipDictionary.Count);
            }
            DisableFormTouch();
            // Touch remains disabled until GetVipInFo runs, whatever the reply code.
            ConnectServer.Instance.GetPayInFo(PayInfoType.Normal, (code, jsonStr) => GetVipInFo(code, jsonStr));
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            ActiveDynamicObjects(false);
            _rewardListBar.RecycleItems();
        }

        public override void OnFormCover()
        {
            base.OnFormCover();
            ActiveDynamicObjects(false);
        }

        public override void OnFormDiscover()
        {
            base.OnFormDiscover();
            ActiveDynamicObjects(true);
        }

        private void GetVipInFo(int code, JsonData jsonStr)
        {
            EnableFormTouch();
            if (code == 0)
            {
                #region 设置Vip信息
                // The first reply element is taken as the amount already paid and compared with
                // the next level's Pay.
                CheckVipShow(_playerData.PlayerVip, (int)jsonStr[0]);
                #endregion

                // A passed level of 0 or below is raised to 1 before display.
                if (_playerVipLevel <= 0) { _playerVipLevel = 1; }
                ShowVipInFo(_playerVipLevel);
            }
            else
            {
                // On an error code the form closes, so nothing is shown with stale progress.
                CloseForm();
                Debug.Log("GetVipInFo Error " + code);
            }
        }

        /// <summary>
        /// Writes the player's current level into every VipLevel text, then sets the progress
        /// toward the next level.
        /// </summary>
        public void CheckVipShow(int NowVipLevel, int payMoney)
        {
            string levelText = NowVipLevel.ToString();
            for (int i = 0; i < VipLevel.Length; i++)
            {
                VipLevel[i].text = levelText;
            }

            // At or above the top level, the max text replaces the progress text, the next-level
            // label hides and the bar is full.
            if (NowVipLevel >= _vipDictionary.Count)
            {
                VipLevelUpInfo.text = GameConst.StringVipMax;
                NextVipLevelText.gameObject.SetActive(false);
                VipProgress.fillAmount = 1;
            }
            else
            {
                int _nowLevel = NowVipLevel + 1;
                vipConfig = _vipDictionary[_nowLevel];

                // E.g. a next level with Pay 500 and 200 paid shows 300 remaining and a fill of
                // 0.4.
                int DiffNum = vipConfig.Pay - payMoney;

                VipLevelUpInfo.text = string.Format(GameConst.StringVipLevelUpText, DiffNum);

                NextVipLevelText.gameObject.SetActive(true);
                NextVipLevelText.text = _nowLevel.ToString();

                VipProgress.fillAmount = (float)payMoney / vipConfig.Pay;
            }
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            switch (button.name)
            {
                case "Close":
                    CloseForm();
                    break;
                case "Pay":
                    CloseForm();
                    // The pay form is opened only if it is not already showing, so it is never
                    // opened twice.
                    BaseForm baseForm = MonoBehaviourSingleton<UIManager>.Instance.GetShowForm(UIFormId.UIPayForm);
                    if (baseForm == null)
                    {
                        ShowForm(UIFormId.UIPayForm);
                    }
                    break;
                case "Left":
                    _playerVipLevel--;
                    // The browsed level is clamped to the range 1 through the dictionary count.
                    if (_playerVipLevel <= 0) { _playerVipLevel = 1; }
                    ShowVipInFo(_playerVipLevel);
                    break;
                case "Right":
                    _playerVipLevel++;
                    if (_playerVipLevel >= _vipDictionary.Count) { _playerVipLevel = _vipDictionary.Count; }
                    ShowVipInFo(_playerVipLevel);
                    break;
                case "VipDetail":
                    // The detail form opens at the level being browsed, not at the player's real
                    // level.
                    ShowForm(UIFormId.UIVipDetailForm, _playerVipLevel);
                    break;
            }
        }

        private void ShowVipInFo(int vipID)
        {
            if (vipID <= 0) { vipID = 1; }

            int iPicture = _vipDictionary[vipID].Picture;

            int length = VIPEffect.Length;
            // All effects are turned off first, so only the effect whose object name equals the
            // Picture id stays on.
            for (int i = 0; i < length; i++)
            {
                VIPEffect[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < length; i++)
            {
                if (iPicture.ToString().Equals(VIPEffect[i].name))
                {
                    VIPEffect[i].SetActive(true);
                }
            }

            // Starts at index 1, so VipLevel[0] keeps the player's current level written by
            // CheckVipShow while the others show the browsed level.
            for (int i = 1; i < VipLevel.Length; i++)
            {
                VipLevel[i].text = vipID.ToString();
            }

            VipImage.sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetSprite(iPicture);
            string[] stringSlogan = _vipDictionary[vipID].Slogan.Split('&');
            // The slogan is split on '&'; if it has fewer parts than there are text slots, the
            // texts keep their previous content.
            if (stringSlogan.Length >= VipInFoList.Length)
            {
                for (int i = 0; i < VipInFoList.Length; i++)
                {
                    VipInFoList[i].text = stringSlogan[i];
                }
            }

            CheckSwtchButton(vipID);
            ShowRewardItem(vipID);
        }

        private void CheckSwtchButton(int viplevel)
        {
            ButtonLeft.SetActive(true);
            ButtonRight.SetActive(true);

            if (viplevel <= 1)
            {
                ButtonLeft.SetActive(false);
            }
            else if (viplevel >= _vipDictionary.Count)
            {
                ButtonRight.SetActive(false);
            }
        }

        /// <summary>
        /// Fills the reward list from the browsed level's Gift ids; OnFormHide recycles these
        /// entries.
        /// </summary>
        private void ShowRewardItem(int VipLevel)
        {
            _rewardGift = _vipDictionary[VipLevel].Gift;
            _rewardListBar.Init(ItemTransformer.TransformItems(_rewardGift));
        }
    }
}
