// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events): the components hold what the game sets; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class PointerEventData
    {
        public GameObject pointerPress;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Placeholder sprites have no size of their own, so the size stays.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class Toggle : UIBehaviour
    {
        public bool isOn = true;
    }
}
