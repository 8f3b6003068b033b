/*
 * Overlay for a mystery shop card that shows the bundle contents, a level lock and a sold-out
 * mark; MysteryItem.Init calls all three setters.
 */
using Assets.Scripts.Core.Items;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Pools;
using Assets.Scripts.Core.Settings;
using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Recharge
{
    public class MysteryItemCover : MonoBehaviour
    {

        [SerializeField]
        private Text MysteryDescribeText;
        [SerializeField]
        private Transform LimitTrans;
        [SerializeField]
        private Transform SoldOutTrans;
        [SerializeField]
        private Text MysteryLimitText;
        [SerializeField]
        private Text MysteryDetailText;

        public void SetMysteryDes(string str)
        {
            // The detail list takes the place of the plain description.
            MysteryDescribeText.gameObject.SetActive(false);
            MysteryDetailText.gameObject.SetActive(true);

            string details = string.Empty;
            // Contents arrive as a bracketed comma list read in triples: the first two values
            // build the item, with count 1 used only for its name and quality, and the third is
            // the amount shown. "[1,2,5]" gives one line with amount 5, and values past the last
            // full triple are ignored.
            string[] contents = str.Replace("[",string.Empty).Replace("]", string.Empty).Split(',');
            for (int i = 0; i < contents.Length / 3;i++)
            {
                BaseItem item = ItemTransformer.TransformItem(int.Parse(contents[i*3]), int.Parse(contents[i*3+1]),1);
                details += string.Format(GameConst.StringMysteryContents, QualityColor.TransToColor(item.ItemName, item.Quality), int.Parse(contents[i * 3 + 2])) + "\n";
            }
            MysteryDetailText.text = details;
        }

        public void SetLimitVisible(bool visible,int limitLevel)
        {
            LimitTrans.gameObject.SetActive(visible);
            // The limit number is written even when the lock is hidden.
            MysteryLimitText.text = limitLevel.ToString();
        }

        public void SetSoldOutVisible(bool visible)
        {
            SoldOutTrans.gameObject.SetActive(visible);
        }
    }
}
