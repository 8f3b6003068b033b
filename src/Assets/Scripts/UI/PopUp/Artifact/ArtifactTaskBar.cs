using Assets.Scripts.General;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.PopUp.Artifact
{
    /// <summary>
    /// One task condition of a form: what to do, the progress towards its target and whether it is done.
    /// </summary>
    public class ArtifactTaskBar : MonoBehaviour
    {
        public Text Content;
        public Text Progress;
        public GameObject Done;

        /// <summary>The form whose task this is.</summary>
        public UIFormId Form { get; private set; }

        public void Init(int condition, int progress, int target, UIFormId form)
        {
            Form = form;
            Content.text = string.Format(ConditionText(condition), target);
            Progress.text = string.Format(progress >= target ? GameConst.StringGreenContent : GameConst.StringRedContent, progress) + "/" + target;
            Done.SetActive(progress >= target);
        }

        private static string ConditionText(int condition)
        {
            switch (condition)
            {
                case 1:
                    return "击杀怪物{0}只";
                case 2:
                    return "通关关卡{0}次";
                case 3:
                    return "挑战首领{0}次";
                default:
                    return "任务" + condition + ":{0}";
            }
        }
    }
}
