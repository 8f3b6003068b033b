using Assets.Scripts.General;
using Assets.Scripts.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Reborn
{
    /// <summary>
    /// The row of the reborn experience panel for the experience that levelling up brings.
    /// </summary>
    public class GetExpByLv : CacheMonoBehaviour
    {
        private const string StringLvExp = "升级获得转生经验:{0}";

        [SerializeField]
        private Text _tittle;

        public void Init(GetRebornExpPanel panel)
        {
            _tittle.text = string.Format(StringLvExp, NumberFormater.FormatNumber(panel.LvExpCount));
        }
    }
}
