// Stand-in for Unity's UnityEngine.EventSystems (UIBehaviour, EventSystem, pointer event data, handler interfaces; property bags): not Unity's code.

namespace UnityEngine.EventSystems
{
    // Base of the UI components.
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => enabled && gameObject.activeInHierarchy;
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;

        // The scene's event system; one is made on first use when the scene has none.
        public static EventSystem current
        {
            get
            {
                if (_current == null) _current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return _current;
            }
            set { _current = value; }
        }

        // What was last selected (pressed); the host or a test sets it.
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        void Awake() { if (_current == null) _current = this; }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
}
