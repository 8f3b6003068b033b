// Stand-in for UnityEngine.UI: plain state for the widgets the game sets; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : Behaviour { }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    public class ScrollRect : Behaviour
    {
        /// <summary>
        /// Any value is kept exactly as set, whereas Unity's ScrollRect derives it from its content
        /// and viewport.
        /// </summary>
        public float verticalNormalizedPosition { get; set; }
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
    }

    public class GraphicRaycaster : Behaviour { }
}
