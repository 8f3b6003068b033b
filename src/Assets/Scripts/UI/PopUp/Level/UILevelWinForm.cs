/*
 * Victory popup with a five-second countdown: it marks boss tutorial sections done, shows the
 * message and a reward grid, and plays the win sound. When the countdown stops the game resumes,
 * and then the equipment-change tutorial or the artifact bag may open. Reward items are recycled
 * when the form hides.
 */
using Assets.Scripts.Audio;
using Assets.Scripts.Core.Items;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.Tutorial;
using Assets.Scripts.Core.Manager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Level
{
    public class UILevelWinForm : BaseCountTimeForm
    {
        [Space(10f)]
        [SerializeField]
        private Text _infoText;
        [Space(10f)]
        [SerializeField]
        private RewardListBar _rewardListBar;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            // Set after the base call, so it replaces any value the base assigned.
            this._countTime = 5;
            // Any win completes the first boss section; the second and the third-again sections
            // need level ids 3 and 4.
            if (!TutorialManager.Instance.IsTutorialComplete(TutorialSection.ChallengeBoss1))
            {
                TutorialManager.Instance.CompleteSection(TutorialSection.ChallengeBoss1);
            }
            if (DataManager.Instance.PlayerData.PlayerLevelId == 3 && !TutorialManager.Instance.IsTutorialComplete(TutorialSection.ChallengeBoss2))
            {
                TutorialManager.Instance.CompleteSection(TutorialSection.ChallengeBoss2);
            }
            if (DataManager.Instance.PlayerData.PlayerLevelId == 4 && !TutorialManager.Instance.IsTutorialComplete(TutorialSection.ChallengeBoss3Again))
            {
                TutorialManager.Instance.CompleteSection(TutorialSection.ChallengeBoss3Again);
            }
            // Text, rewards and the win sound are handled only when exactly two parameters are
            // passed; a second parameter that is not a List of BaseItem leaves the grid untouched.
            if (param.Length == 2)
            {
                this._infoText.text = param[0].ToString();
                List<BaseItem> list = param[1] as List<BaseItem>;
                if (list != null && list.Count > 0)
                {
                    var rewardRect = this._rewardListBar.GetComponent<RectTransform>();
                    this._rewardListBar.Init(list);
                    var scrollRect = rewardRect.GetComponentInParent<ScrollRect>();
                    var grid = rewardRect.GetComponent<GridLayoutGroup>();
                    // Height is rows times row pitch at three items per row: 7 items give 3 rows,
                    // and with cell 100 and spacing 10 that is 3 * 115 = 345.
                    rewardRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.CeilToInt(list.Count / 3f) * (grid.cellSize.y + grid.spacing.y + 5f));
                    // More than nine items, over three rows, start scrolled to the top; fewer sit
                    // at position 0, the bottom.
                    if (list.Count > 9)
                    {
                        scrollRect.verticalNormalizedPosition = 1f;
                    }
                    else
                    {
                        scrollRect.verticalNormalizedPosition = 0f;
                    }
                }
                SoundManager.Instance.StopBackGroundMusic();
                SoundManager.Instance.PlaySound(SoundList.Win);
            }
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            this._rewardListBar.RecycleItems(true);
        }

        protected override void StopCountTime()
        {
            base.StopCountTime();
            LevelManager.Instance.ContinueGame();
            // Runs only when no tutorial is active and the first boss section is done but
            // equipment change is not; popups are cleared before the tutorial step that opens the
            // equipment bag.
            if (!TutorialManager.Instance.IsTutorialing && !TutorialManager.Instance.IsTutorialComplete(TutorialSection.ChangeEquipment) && TutorialManager.Instance.IsTutorialComplete(TutorialSection.ChallengeBoss1))
            {
                MonoBehaviourSingleton<UIManager>.Instance.ClearPopUpForm();
                TutorialManager.Instance.LoadTutorial(TutorialSection.ChangeEquipment, 1, delegate
                {
                    this.ShowForm(UIFormId.UIEquipBagForm);
                });
            }
            // IsTutorialing is read again here, after the branch above may have started a
            // tutorial.
            if (!TutorialManager.Instance.IsTutorialing && !TutorialManager.Instance.IsTutorialComplete(TutorialSection.ActiveArtifactSuit))
            {
                this.ShowForm(UIFormId.UIArtifactBagForm);
            }
        }
    }
}
