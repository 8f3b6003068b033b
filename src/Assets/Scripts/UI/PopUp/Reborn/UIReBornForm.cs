/*
 * Shows the player's reincarnation screen: the current level, the attribute change to the next
 * level, three conditions checked by the server, the rewards and the reincarnation experience bar.
 * When the form shows, when it is uncovered, or when a new day starts, it asks the server for
 * condition data. FormInit then rebuilds the view from the reply and from the RebornConfig row for
 * the current level. The Reborn button checks conditions and experience before opening a confirm
 * panel, and Confirm sends the commit. A successful commit reply updates the player's level data
 * and fetches again. GetRebornExpPanel reads and raises CurrentExp through this form, so
 * _currentConfig must already be loaded from a reply when it does.
 */
using System.Collections.Generic;
using Assets.Scripts.General;
using Assets.Scripts.UI.Base;
using Assets.Scripts.UI.Tips;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI.Customs;
using Assets.Scripts.Core.Combat;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Player;
using Assets.Scripts.Core.Pools;
using Assets.Scripts.Core.Settings;
using Assets.Scripts.UI.PopUp.Artifact;
using Assets.Scripts.UI.RedDotTip;
using Assets.Scripts.Tools;
using LitJson;


namespace Assets.Scripts.UI.PopUp.Reborn
{
    public class UIReBornForm : BaseForm
    {
        public Text CurrentLevel;
        public Text AttributeAgo;
        public Text AttributeAfter;
        public GameObject ConditionPanel;
        public GameObject RebornSurePanel;
        public ArtifactTaskBar[] Conditions;
        public Text[] RewardButtonText;
        public GameObject ConditionTips;
        public Text RebornTittle;
        public Text RebornContent;

        [SerializeField]
        private Image _rebornExpBall;
        
        [SerializeField]
        private Text _rebornExpNum;

        [SerializeField] private GetRebornExpPanel _expPanel;

        /// <summary>
        /// Row for the player's current reincarnation level, loaded in FormInit and read by
        /// CurrentExp, NeedExp, InitAttribute, InitRewards and the button handlers.
        /// </summary>
        private RebornConfig _currentConfig;

        private float _currentExp;

        private List<BaseItem> _rewardsList = new List<BaseItem>();

        /// <summary>
        /// Starts true and is recomputed in every FormInit; it stays true when the reply holds no
        /// "c" entry.
        /// </summary>
        private bool _conditionEnough = true;

        private int _currentRebornLv
        {
            get { return MonoBehaviourSingleton<DataManager>.Instance.PlayerData.ReincarnationLevel; }
        }

        /// <summary>
        /// Write-only switch for the confirm panel; showing it fills the title and content with the
        /// next level, the current level plus one.
        /// </summary>
        private bool RebornSure
        {
            set
            {
                RebornSurePanel.SetActive(value);
                if (value)
                {
                    RebornTittle.text = string.Format(GameConst.StringCurrentRebornTittle, _currentRebornLv + 1);
                    RebornContent.text = string.Format(GameConst.StringCurrentRebornContent, _currentRebornLv + 1);
                }
            }
        }

        public float CurrentExp
        {
            get
            {
                return _currentExp;
            }

            set
            {
                _currentExp = value;
                // Fill ratio of gathered experience to the level's Cultivate target, so 750 of
                // 1000 fills the ball to 0.75.
                _rebornExpBall.fillAmount = _currentExp / _currentConfig.Cultivate;

                // The numerator's color follows ExpEnough, which already reads the value just
                // assigned.
                _rebornExpNum.text = string.Format(ExpEnough?GameConst.StringGreenContent:GameConst.StringRedContent, NumberFormater.FormatNumber((long)_currentExp)) + "/"
                                     + NumberFormater.FormatNumber(_currentConfig.Cultivate);
            }
        }

        public bool ExpEnough { get { return NeedExp <= 0; } }

        /// <summary>
        /// Remaining experience, never below zero: with Cultivate 1000 and 1200 gathered it is 0,
        /// which makes ExpEnough true.
        /// </summary>
        public float NeedExp { get { return Mathf.Max(0,_currentConfig.Cultivate - _currentExp); } }

        public override void Init()
        {
            base.Init();
	        // Fetches again when the day rolls over, so the daily counts in the reply stay
	        // current.
	        MonoBehaviourSingleton<DataManager>.Instance.OnNewDay += ConnnectToServer;
        }

        public override void OnFormShow(params object[] param)
        {
            base.OnFormShow(param);

            // The confirm panel is hidden on every show before the data request goes out.
            RebornSure = false;
            ConnnectToServer();
        }

        public override void OnFormHide()
        {
            base.OnFormHide();
            // Closing the experience panel on hide means the next show starts without it.
            _expPanel.gameObject.SetActive(false);
        }

	    public override void OnFormDiscover()
	    {
		    base.OnFormDiscover();
            ConnnectToServer();
	    }

	    public override void OnClick(GameObject o)
        {
            base.OnClick(o);
            switch (o.name)
            {
                case "Close":
                    CloseForm();
                    break;
                case "Reward":
                    // Reward and Reborn both test whether a row exists for the next Id; without
                    // one the player is at the top level and only a tip is shown.
                    if (RebornConfig.GetDictionary().ContainsKey(_currentConfig.Id + 1))
                    {
                        // Passes the next row together with the reward list that InitRewards built
                        // from the current row.
                        ShowForm(UIFormId.UIRebornRewardForm, RebornConfig.Get(_currentConfig.Id + 1),_rewardsList);
                    }
                    else
                    {
                        MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringMaxLevel, true);
                    }

                    break;
                
                case "Reborn":
                    if (RebornConfig.GetDictionary().ContainsKey(_currentConfig.Id + 1))
                    {
	                    // Conditions are checked before experience; only when both pass does the
	                    // confirm panel open.
	                    if (_conditionEnough == false)
                        {
	                        MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringTipTaskUndo,true);
                            return;
                        }
                        if (ExpEnough == false)
                        {
	                        MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringRebornExpNotEnough,true);
                            return;
                        }
                        RebornSure = true;
                    }
                    else
                    {
                        MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringMaxLevel, true);
                    }
                    break;
                case "Confirm":
                    // The game manager must allow a mode change, otherwise the click does nothing;
                    // touch then stays off until RebornCommitBack turns it back on.
                    if (MonoBehaviourSingleton<GameManager>.Instance.CanChangeMode(true) == true)
	                {
		                RebornSure = false;
		                DisableFormTouch();
		                ConnectServer.Instance.RebornCommit(RebornCommitBack);
	                }
                    break;
                case "Cancel":
                    RebornSure = false;
                    break;
                case "GetExp":
                    _expPanel.gameObject.SetActive(true);
                    // Init binds the panel to this form and refreshes its three entries.
                    _expPanel.Init(this);
                    break;
            }
        }


        private void FormInit(JsonData data)
        {
            CurrentLevel.text = _currentRebornLv.ToString();
            // The config must be set before CurrentExp is assigned below, because that setter
            // divides by Cultivate.
            _currentConfig = RebornConfig.Get(_currentRebornLv);
            var config = _currentConfig;

            var condition = config.Cond;
            _conditionEnough = true;
            if (data.Keys.Contains("c"))
            {
                JsonData serverData = data["c"];
                // Exactly three server entries are read, each paired with config values 2i and
                // 2i+1; for i = 1 that is condition[2], condition[3] and serverData[1]. Index 1 of
                // an entry is the progress shown, and index 2 equal to 1 marks it done, so one
                // undone entry makes _conditionEnough false.
                for (int i = 0; i < 3; i++)
                {
                    Conditions[i].Init(condition[i * 2], (int)serverData[i][1], condition[2 * i + 1], UIFormId.UIReBornForm);
                    _conditionEnough &= (int) serverData[i][2] == 1;
                }
            }
            InitAttribute();
            InitRewards();
            if (data.Keys.Contains("d"))
            {
                JsonData serverData = data["d"];
                // Experience is parsed from its text form to long, and the setter then redraws the
                // ball and the number.
                CurrentExp = long.Parse(serverData[0].ToString());
                _expPanel.LvExpCount = (int)serverData[1];
            }

            if (data.Keys.Contains("t"))
            {
                var sData = data["t"];
                // Both ball counts are stored only when the entry has at least two values.
                if (sData != null && sData.Count > 1)
                {
                    MonoBehaviourSingleton<DataManager>.Instance.PlayerData.SetRebornBallCount(PlayerServerData.RebornBallId,int.Parse(sData[0].ToString()));
                    MonoBehaviourSingleton<DataManager>.Instance.PlayerData.SetRebornBallCount(PlayerServerData.RebornSuperBallId, int.Parse(sData[1].ToString()));
                }
            }

            // An open panel is initialised again so its entries use the fresh experience and ball
            // counts.
            if (_expPanel.gameObject.activeSelf)
            {
                _expPanel.Init(this);
            }
        }

        /// <summary>
        /// 属性
        /// </summary>
        private void InitAttribute()
        {
            var config = _currentConfig;

            var attribute = config.Data;
            var tempAttribute = attribute;
            // The next level's attributes are used only while the table has more rows than the
            // level plus one; otherwise both texts show the current attributes.
            if (RebornConfig.GetDictionary().Count > _currentRebornLv + 1)
            {
                tempAttribute = RebornConfig.Get(_currentRebornLv + 1).Data;
            }

            // The pooled attribute objects are needed only for their text and go back to the pool
            // right after.
            CombatAttribute beforeAttribute = SingletonObject<CombatAttributePool>.Instance.GetCombatAttribute(attribute);
            CombatAttribute afterAttribute = SingletonObject<CombatAttributePool>.Instance.GetCombatAttribute(tempAttribute);
            
            AttributeAgo.text = beforeAttribute.ToStringWith0();
            AttributeAfter.text = afterAttribute.ToStringWith0();
            
            beforeAttribute.Recycle();
            afterAttribute.Recycle();
        }

        /// <summary>
        /// 奖励
        /// </summary>
        private void InitRewards()
        {
            var config = _currentConfig;

            var rewards = config.Reward;
            // Rebuilt on every reply from values read in triples, so 7 values give 2 items and the
            // leftover value is ignored.
            _rewardsList.Clear();
            for (int i = 0; i < rewards.Length / 3; i++)
            {
                _rewardsList.Add(ItemTransformer.TransformItem(rewards[i * 3], rewards[i * 3 + 1], rewards[i * 3 + 2]));
            }
        }

        private void ConditionServerBack(int code, JsonData data)
        {
            // Touch is restored whatever the code is; only code 0 rebuilds the view.
            EnableFormTouch();
            switch (code)
            {
                case 0:
                    FormInit(data);
                    break;
                default:
                    Debug.LogError("Reborn Server day is error,code = " + code);
                    break;
            }
        }

	    public void ConnnectToServer()
	    {
		    // Touch stays off until ConditionServerBack runs.
		    DisableFormTouch();
            ConnectServer.Instance.GetRebornConditions(ConditionServerBack);
	    }

        private void RebornCommitBack(int code, JsonData data)
        {
            EnableFormTouch();
            switch (code)
            {
                case 0:
                    // Items granted by the reincarnation are added from the "d" entry.
                    if (data.Keys.Contains("d"))
                    {
                        MonoBehaviourSingleton<InventoryManager>.Instance.AddItemByJson(data["d"], true);
                    }
                    if (data.Keys.Contains("y"))
                    {
                        var dsData = data["y"];
                        // From "y", index 3 is the new level id and index 1 the new reincarnation
                        // level. The player controller gets that level times 10000 plus 1 with
                        // zero experience, so level 2 gives 20001. Then the game mode is reset,
                        // chapter data is cleared and the form fetches data for the new level.
                        MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerLevelId = (int) dsData[3];
                        MonoBehaviourSingleton<DataManager>.Instance.PlayerData.SetReincarnationLevel((int) dsData[1]);
                        MonoBehaviourSingleton<PlayerController>.Instance.SetLevelAndExp((int) dsData[1] * 10000 + 1, 0);
                        MonoBehaviourSingleton<GameManager>.Instance.SetGameMode(GameMode.LevelNormal);
                        MonoBehaviourSingleton<DataManager>.Instance.PlayerData.SetPlayerChapterData(null);
                        ConnnectToServer();
                    }
                    // The red dot reset and the particle run on every success, even when "y" is
                    // absent.
                    MonoBehaviourSingleton<RedTipControl>.Instance.SetServerRedDotDirty(RedDotType.Reborn,0);
                    MonoBehaviourSingleton<ParticleManager>.Instance.ShowParticle(LevelUpType.RebornSuccess);
                    break;
                default:
                    Debug.LogError("Reborn fail,code = " + code);
                    break;
            }
        }
    }
}
