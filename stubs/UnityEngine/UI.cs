// Stands in for the Unity engine: the UI components and the pointer events that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable
        {
            // This setter only prints. Unity's Button also has a getter, and its interactable
            // state decides whether clicks work.
            set { Console.WriteLine("button " + name + (value ? " on" : " off")); }
        }
    }

    public class Image : Component
    {
        public Sprite sprite
        {
            set { Console.WriteLine("sprite " + name + " " + value.name); }
        }
    }

    public class RawImage : Component
    {
        public Texture2D texture
        {
            set { Console.WriteLine("texture " + name + " " + value.bytes.Length); }
        }
    }

    public class ScrollRect : Component
    {
        public float horizontalNormalizedPosition
        {
            set { Console.WriteLine("scroll " + name + " " + value.ToString(CultureInfo.InvariantCulture)); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag;
        public Vector2 position;
    }

    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
