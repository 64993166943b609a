// Stand-in for Unity's UI widgets (Graphic, Image, Button, LayoutRebuilder), UnityEvent and pointer event types.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> mListeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => mListeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in mListeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        private Material mMaterial;

        public RectTransform rectTransform => transform as RectTransform;

        public Material material
        {
            get { return mMaterial ?? (mMaterial = new Material()); }
            set { mMaterial = value; }
        }
    }

    public class Image : Graphic
    {
        private Sprite mOverrideSprite;

        [field: SerializeField] public Sprite sprite { get; set; }

        public Sprite overrideSprite
        {
            get { return mOverrideSprite != null ? mOverrideSprite : sprite; }
            set { mOverrideSprite = value; }
        }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        /// <summary>
        /// Nothing here invokes onClick, while Unity's Button raises it on pointer click and
        /// submit.
        /// </summary>
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing here, whereas Unity recalculates the layout under the given RectTransform
        /// at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
