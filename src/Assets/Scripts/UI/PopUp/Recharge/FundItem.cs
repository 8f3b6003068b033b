/*
 * Row in a fund list that shows one reward in one of three states: locked, claimable, or already
 * claimed. InitFundItem sets every field and picks the state from the bought and received flags
 * and from the player's level compared with the row's level. CannotRecieveBtnOnClick uses a tip to
 * explain why the locked button cannot claim.
 */
using Assets.Scripts.General;
using Assets.Scripts.Core.Items;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Player;
using Assets.Scripts.UI.Tips;
using Assets.Scripts.Tools;
using Assets.Scripts.UI.RedDotTip;
namespace Assets.Scripts.UI.PopUp.Recharge
{
    public class FundItem : MonoBehaviour
    {
        public Image Icon;
        public GameObject UnReceiveBtn;
        public Button ReceiveBtn;
        public GameObject GotReward;
        public Text ReceLimitText;
        public Image QualityImg;
        public Text ItemCount;
        [HideInInspector]
        public ItemQuality Quality = ItemQuality.Normal;
        [HideInInspector]
        public FundConfig Config;
        public int Index;
        public bool Receive;
        /// <summary>
        /// Kept from InitFundItem so the locked-button click can tell "not bought" apart from
        /// "level too low".
        /// </summary>
        private bool haveBought;

        public void InitFundItem(int index,FundConfig config,bool buy,bool receive=false)
        {
            haveBought = buy;
            Index = index;
            Config = config;
            Receive = receive;
            Icon.sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetSprite(Config.Icon);
            // The frame always uses the Artifact quality sprite, whatever Quality holds.
            QualityImg.sprite = MonoBehaviourSingleton<SpriteManager>.Instance.GetQualitySprite(ItemQuality.Artifact);

            // The required level is converted to display text by the player data.
            ReceLimitText.text = string.Format(GameConst.StringLvEnoughCanRec, MonoBehaviourSingleton<DataManager>.Instance.PlayerData.GetPlayerLevelText(config.Lv));
            ItemCount.text = config.Num.ToString();
            // "Not bought" wins over everything, even a received flag, and "received" wins over
            // level. Only a bought, unreceived row with the player's level at or above Lv shows
            // the claim button.
            if (buy == false)
            {
                UnReceiveBtn.SetActive(true);
                ReceiveBtn.gameObject.SetActive(false);
                GotReward.SetActive(false);
            }
            else if (receive == true)
            {
                GotReward.SetActive(true);
                UnReceiveBtn.SetActive(false);
                ReceiveBtn.gameObject.SetActive(false);
            }
            else
            {
                if (MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerLevel>=config.Lv)
                {
                    UnReceiveBtn.SetActive(false);
                    ReceiveBtn.gameObject.SetActive(true);
                    GotReward.SetActive(false);
                }
                else
                {
                    UnReceiveBtn.SetActive(true);
                    ReceiveBtn.gameObject.SetActive(false);
                    GotReward.SetActive(false);
                }
            }
        }

        public void CannotRecieveBtnOnClick()
        {
            // When the fund is bought and the level is enough, no tip is shown.
            if (haveBought == false)
            {
                MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringFundNotBuy, true);
            }
            else if (MonoBehaviourSingleton<DataManager>.Instance.PlayerData.PlayerLevel < Config.Lv)
            {
                MonoBehaviourSingleton<TipControl>.Instance.Tip_One(GameConst.StringLevelNotEnough, true);
            }
        }
    }
}
