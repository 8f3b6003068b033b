/*
 * Stage detail popup in two modes chosen by the first parameter: a normal stage panel with coin
 * and experience per kill, or a boss panel with suggested power, boss drops and a challenge
 * button. Both modes preload a monster model and show it in a load callback, but only if it is
 * still the wanted model and the form is visible. A challenge click passes several checks, then
 * JumpLevel asks the server to enter the stage and JumpBossEnterBack acts on the reply code,
 * retrying after a second on most failures. Form touch is off while a request is pending.
 */
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Pools;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.UI.ModelStage;
using Assets.Scripts.UI.PopUp.Map;
using Assets.Scripts.UI.Tips;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Player;
using Assets.Scripts.Tools;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Level
{
    public class UIStageInfoForm : BaseForm
    {
        [Space(10f)]
        public GameObject StagePanel;

        public GameObject BossPanel;

        public GameObject ButtonChallenge;

        public GameObject TipChallenge;

        [Space(5f)]
        public Text StageInfo;

        public Text StageWave;

        public Text StageGod;

        public Text StageExp;

        [Space(5f)]
        public Text BossInfo;

        public Text BossName;

        public Text NeedAttackNum;

        [Space(5f)]
        [SerializeField]
        private RewardListBar _rewardListBar;

        private MonsterConfig monsterConfig;

        private ChapterConfig chapterConfig;

        private StageConfig stageConfig;

        private StageDropConfig stageDropConfig;

        private int BossDropCoin;

        private int BossDropDiamond;

        private int[] BossDropEquip;

        private int[] BossDropItem;

        private bool IsBoos;

        /// <summary>
        /// Stage number within the chapter, 1 for the chapter's first stage.
        /// </summary>
        private int StageID;

        private int ChapterID;

        /// <summary>
        /// Stage id without the reincarnation part; server requests add ReincarnationLevel * 10000
        /// to it.
        /// </summary>
        private int StageLevelID;

        [SerializeField]
        private GameObject _modleImageGameObject;

        /// <summary>
        /// Id of the model last asked for; the load callbacks compare against it to drop results of
        /// an earlier request.
        /// </summary>
        private int _showModelId;

        /// <summary>
        /// Set only in the boss path; the challenge power check in OnClick also reads it.
        /// </summary>
        private long _suggestPower;

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);
            // Parameters are unboxed with direct casts, so they must be a bool and two ints in
            // this order.
            this.IsBoos = (bool)param[0];
            this.StageID = (int)param[1];
            this.ChapterID = (int)param[2];
            this.chapterConfig = ChapterConfig.Get(this.ChapterID);
            // Chapter-relative to global id: FirstStageID 21 and stage 3 give 21 - 1 + 3 = 23.
            this.StageLevelID = this.chapterConfig.FirstStageID - 1 + this.StageID;
            this.stageConfig = StageConfig.Get(this.StageLevelID);
            this.stageDropConfig = StageDropConfig.Get(this.StageLevelID);
            // Everything is hidden first so nothing from the previous mode stays visible; the
            // challenge button is then shown only for bosses.
            this.StagePanel.SetActive(false);
            this.BossPanel.SetActive(false);
            this.ButtonChallenge.SetActive(false);
            this.TipChallenge.SetActive(false);
            this.ButtonChallenge.SetActive(this.IsBoos);
            if (this.IsBoos)
            {
                // monsterConfig must be set before ShowBossInFo, which reads its name and
                // description.
                this.monsterConfig = MonsterConfig.Get(this.stageConfig.BossId1);
                this.ShowBossInFo();
                return;
            }
            this.ShowStageInFo();
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            // Model, reward items and a pending enter retry are released so the next show starts
            // empty.
            base.StopAllCoroutines();
            base.CancelInvoke();
            MonoBehaviourSingleton<ModelMaker>.Instance.DestoryMonster();
            this._modleImageGameObject.SetActive(false);
            this._rewardListBar.RecycleItems(true);
        }

        public void CloseStageInFoForm()
        {
            this.CloseForm();
        }

        private void ShowBossInFo()
        {
            this.BossPanel.SetActive(true);
            this.BossInfo.text = this.monsterConfig.MonsterDesc;
            this.BossName.text = this.monsterConfig.MonsterName;
            this._suggestPower = this.stageConfig.SuggestPower;
            // For reincarnated players the power blends two stages: floor(base * StandStagePer +
            // StandStage's power * StandStageList[0]), e.g. 1000 * 2 + 500 * 3 = 3500.
            if (DataManager.Instance.PlayerData.IsReincarnation)
            {
                var rebornConfig = RebornConfig.Get(DataManager.Instance.PlayerData.ReincarnationLevel);
                this._suggestPower = Convert.ToInt64(Mathf.Floor(this._suggestPower * rebornConfig.StandStagePer + StageConfig.Get(rebornConfig.StandStage).SuggestPower * rebornConfig.StandStageList[0]));
            }
            this.NeedAttackNum.text = string.Format(GameConst.StringBossAttack, NumberFormater.FormatNumber(this._suggestPower));
            this.BossDropCoin = this.stageDropConfig.BossDropCoin;
            this.BossDropDiamond = this.stageDropConfig.BossDropDiamond;
            this.BossDropEquip = this.stageDropConfig.BossDropEquipmentList;
            this.BossDropItem = this.stageDropConfig.BossDropItemList;
            this.CheckBossDrop();
            this._showModelId = this.stageConfig.BossId1;
            // The model appears later, in OnBossDownd, once loading finishes.
            MonoBehaviourSingleton<EnemyManager>.Instance.PreloadBoss(this._showModelId, this.OnBossDownd);
            // The player's current stage can always be challenged; any other stage needs combat
            // power at least equal to the suggested power.
            if (DataManager.Instance.PlayerData.PlayerLevelId % 10000 == this.StageLevelID)
            {
                this.CheckChallenge(true);
                return;
            }
            this.CheckChallenge(this._suggestPower <= PlayerController.Instance.CombatPower);
        }

        private void OnBossDownd(int monsterId)
        {
            // Skipped when another model was asked for since, or when the form's canvas is
            // disabled, so a late load does not show over a hidden or changed form.
            if (this._showModelId == monsterId && base.FormCanvas.enabled)
            {
                MonoBehaviourSingleton<ModelMaker>.Instance.ShowBossModel(this.stageConfig.BossId1);
                this._modleImageGameObject.SetActive(true);
            }
        }

        private void CheckChallenge(bool challenge)
        {
            // Button and tip are always opposite: one shows, the other hides.
            this.ButtonChallenge.SetActive(challenge);
            this.TipChallenge.SetActive(!challenge);
        }

        private void CheckBossDrop()
        {
            List<BaseItem> list = ItemTransformer.TransformItems(this.BossDropItem);
            // Equipment entries are pairs of id and quality; an odd trailing number is ignored.
            int pairCount = this.BossDropEquip.Length / 2;
            for (int i = 0; i < pairCount; i++)
            {
                list.Add(SingletonObject<ItemPool>.Instance.GetEquipment(this.BossDropEquip[i * 2], (ItemQuality)this.BossDropEquip[i * 2 + 1]));
            }
            // Coin and diamond amounts become token items only when positive.
            if (this.BossDropCoin > 0)
            {
                list.Add(SingletonObject<ItemPool>.Instance.GetTokenItem(9001, (ulong)this.BossDropCoin, true));
            }
            if (this.BossDropDiamond > 0)
            {
                list.Add(SingletonObject<ItemPool>.Instance.GetTokenItem(9002, (ulong)this.BossDropDiamond, true));
            }
            // With no drops the bar is not initialised and stays as it was emptied on the last
            // hide.
            if (list != null && list.Count > 0)
            {
                this._rewardListBar.Init(list);
            }
        }

        private void ShowStageInFo()
        {
            this.StagePanel.SetActive(true);
            // Config text holds a literal backslash-n, which is turned into real line breaks.
            this.StageInfo.text = this.chapterConfig.MapDesc.Replace("\\n", "\n");
            this.StageWave.text = string.Format(GameConst.StringPassLvRequire, this.stageConfig.NeedKill);
            // Average coin per kill times DropCoinProp, truncated: min 10, max 30 and prop 0.5
            // give 10.
            float coinPerKill = (this.stageDropConfig.DropCoinMax + this.stageDropConfig.DropCoinMin) * this.stageDropConfig.DropCoinProp / 2f;
            this.StageGod.text = string.Format(GameConst.StringStageMonsterDetail, (int)coinPerKill);
            this.StageExp.text = string.Format(GameConst.StringStageMonsterDetail, this.stageDropConfig.Exp);
            // Only the stage's first monster is used for the model.
            this._showModelId = this.stageConfig.MonsterId[0];
            MonoBehaviourSingleton<EnemyManager>.Instance.PreloadEnemy(this.stageConfig.MonsterId[0], this.OnEnemyLoad);
        }

        private void OnEnemyLoad(int monsterId)
        {
            if (this._showModelId == monsterId && base.FormCanvas.enabled)
            {
                MonoBehaviourSingleton<ModelMaker>.Instance.ShowMonster(this.stageConfig.MonsterId[0]);
                this._modleImageGameObject.SetActive(true);
            }
        }

        public override void OnClick(GameObject button)
        {
            base.OnClick(button);
            if (button.name != null)
            {
                if (!(button.name == "Close"))
                {
                    if (!(button.name == "Challenge"))
                        return;
                    // Refused on the stage equal to MaxLevel, and on the current stage until its
                    // progress is complete.
                    if (DataManager.Instance.MaxLevel == this.StageLevelID)
                    {
                        MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringMaxLevelStop);
                        return;
                    }
                    if (this.StageLevelID == DataManager.Instance.PlayerData.PlayerLevelId % 10000 && !MonoBehaviourSingleton<LevelManager>.Instance.IsLevelProgressComplete())
                    {
                        MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringLevelProgressUncomplete);
                        return;
                    }
                    // When the mode cannot change, the form only closes.
                    if (MonoBehaviourSingleton<GameManager>.Instance.CanChangeMode())
                    {
                        // Refused when the suggested power is ten or more times the combat power:
                        // with 1000 power, 10000 is refused and 9999 is allowed.
                        if (this._suggestPower >= 10L * PlayerController.Instance.CombatPower)
                        {
                            MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringCombatPowerLess);
                            return;
                        }
                        this.JumpLevel();
                        return;
                    }
                    else
                    {
                        this.CloseForm();
                        return;
                    }
                }
                else
                {
                    this.CloseForm();
                    return;
                }
            }
        }

        /// <summary>
        /// Also invoked by name for retries, so renaming it stops them without a compile error.
        /// </summary>
        private void JumpLevel()
        {
            // Touch is disabled so a second tap cannot send another request while this one is
            // pending; a retry still waiting is dropped, as this request replaces it.
            base.CancelInvoke();
            this.DisableFormTouch();
            MonoBehaviourSingleton<GameManager>.Instance.RequestFight();
            // The server stage id adds the reincarnation part: reincarnation 2 and stage 23 give
            // 20023.
            ConnectServer.Instance.GetStageEnter(DataManager.Instance.PlayerData.ReincarnationLevel * 10000 + this.StageLevelID, this.JumpBossEnterBack);
        }

        private void JumpBossEnterBack(int code, JsonData jsonData)
        {
            // Called first on every reply, pairing with the RequestFight in JumpLevel.
            MonoBehaviourSingleton<GameManager>.Instance.RequestFightBack();
            switch (code)
            {
                // Success: the token from field t becomes the fight headers before the boss jump
                // with the same composite id; touch stays off as the form closes, and an open map
                // form is closed too.
                case 0:
                    {
                        ConnectServer.Instance.SetFightHeaders(jsonData["t"].ToString());
                        MonoBehaviourSingleton<GameManager>.Instance.JumpChallengeBoss(DataManager.Instance.PlayerData.ReincarnationLevel * 10000 + this.StageLevelID);
                        this.CloseForm();
                        if (MonoBehaviourSingleton<UIManager>.Instance.GetForm(UIFormId.UIMapForm) != null)
                        {
                            UIMapForm mapForm = MonoBehaviourSingleton<UIManager>.Instance.GetForm(UIFormId.UIMapForm).GetComponent<UIMapForm>();
                            mapForm.CloseMap();
                        }
                        break;
                    }
                case 826:
                    {
                        this.CloseForm();
                        break;
                    }
                case 861:
                    {
                        // In normal level mode a boss fight request for the player's current level
                        // is sent instead, and touch stays off until FightBack.
                        if (MonoBehaviourSingleton<GameManager>.Instance.IsInGameMode(GameMode.LevelNormal))
                        {
                            ConnectServer.Instance.GetFightBoss(DataManager.Instance.PlayerData.PlayerLevelId, 0, null, this.FightBack);
                        }
                        else
                        {
                            // Retried as in the default case, with touch back on.
                            this.EnableFormTouch();
                            base.Invoke("JumpLevel", 1f);
                            Debug.LogError(code);
                        }
                        break;
                    }
                case 897:
                    {
                        // Logged with the stage id and power; touch is restored and no retry is
                        // made.
                        Debug.LogError(code + " StageInfo JumpLevelID : " + (DataManager.Instance.PlayerData.ReincarnationLevel * 10000 + this.StageLevelID) + " PlayerCompower : " + PlayerController.Instance.CombatPower);
                        this.EnableFormTouch();
                        break;
                    }
                default:
                    {
                        // The request is sent again after a second; touch is back on meanwhile,
                        // so the player can close the form, which stops the retries.
                        this.EnableFormTouch();
                        base.Invoke("JumpLevel", 1f);
                        Debug.LogError(code);
                        break;
                    }
            }
        }

        private void FightBack(int code, JsonData data)
        {
            // Logs the reply and restores touch whatever the code.
            Debug.Log(code + " " + ((data == null) ? null : data.ToJson()));
            this.EnableFormTouch();
        }
    }
}
