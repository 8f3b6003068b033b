using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.UI.Tips
{
    /// <summary>
    /// Shows short tips over the screen; here each tip is printed.
    /// </summary>
    public class TipControl : MonoBehaviourSingleton<TipControl>
    {
        public void Tip_Login(string text)
        {
            Debug.Log("[Tip] " + text);
        }

        /// <summary>highlight shows the tip in the warning style.</summary>
        public void Tip_One(string text, bool highlight = false)
        {
            Debug.Log((highlight ? "[Tip!] " : "[Tip] ") + text);
        }
    }
}
