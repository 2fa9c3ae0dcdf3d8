// Stand-in for Unity's UI components (Text, Image, Button), UnityEvent and the pointer events of
// the event system. Nothing is drawn; a tap is a call to the handler, as the event system makes it.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> m_listListeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_listListeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_listListeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// A tap invokes onClick only while the button is enabled and its object active.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }
}
