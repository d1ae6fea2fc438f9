// Stand-in for Unity's UnityEngine.EventSystems (EventSystem, pointer event data, the scroll handler interface; property bags): not Unity's code.

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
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
        }

        // What was last selected (pressed); the host or a test sets it.
        public GameObject currentSelectedGameObject { get; set; }
    }

    public class PointerEventData { }

    public interface IScrollHandler { }
}
