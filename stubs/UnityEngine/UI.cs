// A plain stand-in for the Unity engine: the UI components the scripts use, and the drag events.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>
    /// Has no onClick event here, unlike Unity's Button.
    /// </summary>
    public class Button : Selectable { }

    public class InputField : Selectable
    {
        public string text = "";
    }

    /// <summary>value is kept between 0 and maxValue, as in Unity.</summary>
    public class Slider : Selectable
    {
        /// <summary>
        /// The lower bound is fixed at 0 here; Unity's Slider has its own minValue.
        /// </summary>
        float max = 1, current;

        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = value < 0 ? 0 : value > max ? max : value; } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
