// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems). Nothing
// is laid out or drawn. The host or a test plays the pointer: it selects the clicked button
// (SetSelectedGameObject) before calling the handler the scene would have bound, and lists the
// objects under the pointer, topmost first, for RaycastAll.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem sCurrent;
        GameObject mSelected;

        /// <summary>The objects under the pointer, topmost first.</summary>
        public readonly List<GameObject> pointerHits = new List<GameObject>();

        /// <summary>The last one awoken; while the player runs there is always one.</summary>
        public static EventSystem current
        {
            get
            {
                if (!sCurrent && Application.isPlaying)
                {
                    var go = new GameObject("EventSystem");
                    DontDestroyOnLoad(go);
                    go.AddComponent<EventSystem>();
                }
                return sCurrent;
            }
            set => sCurrent = value;
        }

        public GameObject currentSelectedGameObject => mSelected;

        public void SetSelectedGameObject(GameObject selected) => mSelected = selected;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject go in pointerHits)
            {
                if (go && go.activeInHierarchy)
                {
                    raycastResults.Add(new RaycastResult { gameObject = go });
                }
            }
        }

        internal override void OnAwake() => sCurrent = this;

        internal override void OnEngineDestroy()
        {
            if (sCurrent == this)
            {
                sCurrent = null;
            }
        }
    }

    public abstract class AbstractEventData { }

    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;

        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : MaskableGraphic
    {
        float mFillAmount = 1;

        public Sprite sprite { get; set; }
        public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }

        /// <summary>The rectangle takes the sprite's own size.</summary>
        public override void SetNativeSize()
        {
            if (sprite != null)
            {
                ((RectTransform)transform).sizeDelta = sprite.rect.size;
            }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }

        public Image image
        {
            get => targetGraphic as Image ?? GetComponent<Image>();
            set => targetGraphic = value;
        }
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }

    public class Slider : Selectable
    {
        float mValue;

        /// <summary>Between 0 and 1, the slider's default range.</summary>
        public float value { get => mValue; set => mValue = Mathf.Clamp01(value); }
    }
}
